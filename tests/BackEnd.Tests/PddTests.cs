/*
 * Tests the Pdd training, exam and competition games, their answer logs and rankings, player
 * statistics and levels, garage cars and opinions, each inside a hosted request. PddData builds
 * the rows these tests need and wraps the request steps: Play opens one request per answer as the
 * player, Started moves a game's start date back, and StatisticOf reads a statistic in a request
 * with no one signed in. A player is either a member or a company, and the helpers look for a
 * member with the login first and fall back to the company. Competition tests rely on the
 * PddCompetition_ settings that Competition writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.SessionState;
using DataLayer;
using DataLayer.EntitiesBusiness;
using Pdd;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>
	/// Data the PDD tests make as the site's editors and visitors would.
	/// </summary>
	internal static class PddData
	{
		/// <summary>
		/// Creates a city and an ActivationPeriod of 24 only when the city table is empty, then
		/// adds a member with the shared activation key "key". The DataLayer. prefix is needed
		/// because this method's own name, Member, hides the type.
		/// </summary>
		public static Member Member(string login)
		{
			if (!LinqHelper.Context.Cities.Any())
			{
				LinqHelper.Context.Cities.InsertOnSubmit(new City { Title = "Минск" });
				LinqHelper.Context.SiteConfigurations.InsertOnSubmit(new SiteConfiguration { Key = "ActivationPeriod", Value = "24" });
				LinqHelper.Context.SubmitChanges();
			}
			var member = new Member { Login = login, Email = login + "@example.com", Password = "secret", City_ID = LinqHelper.Context.Cities.First().Id, ActivationKey = "key" };
			DataLayer.Member.AddMember(member);
			return member;
		}

		public static Company Company(string login)
		{
			// The login doubles as the title. global:: is needed because this method's name,
			// Company, hides the type.
			var company = new Company { Login = login, Email = login + "@example.com", Password = "secret", Title = login };
			global::Company.AddCompany(company);
			return company;
		}

		/// <summary>A question of a ticket with answers numbered from 1, of which <paramref name="right"/> is right.</summary>
		public static PddQuestion Question(int ticket, int number, int right = 1)
		{
			// The question is submitted before its answers are saved and attached, then submitted
			// again. Every question gets exactly two answers, so right must be 1 or 2 for any
			// answer to be marked right.
			var question = new PddQuestion { TicketNumber = ticket, Number = number, Question = "Вопрос " + ticket + "." + number, CorrectAnswer = right };
			LinqHelper.Context.PddQuestions.InsertOnSubmit(question);
			LinqHelper.Context.SubmitChanges();
			for (int n = 1; n <= 2; n++)
			{
				var answer = new PddAnswer { Number = n, Answer = "Ответ " + n, IsRight = n == right };
				PddAnswer.Save(answer);
				question.Answers.Add(answer);
			}
			LinqHelper.Context.SubmitChanges();
			return question;
		}

		public static void Config(params object[] nameValues)
		{
			// Reads name and value pairs: even indexes hold names and the next item holds the
			// value, stored as text. An existing PddConfig is overwritten, a missing one is added
			// with CacheTime 0, and everything is submitted once at the end. For example,
			// Config("A", 3, "B", -2) stores "3" and "-2".
			for (int i = 0; i < nameValues.Length; i += 2)
			{
				string name = (string)nameValues[i];
				PddConfig config = LinqHelper.Context.PddConfigs.SingleOrDefault(c => c.Name == name);
				if (config == null)
					LinqHelper.Context.PddConfigs.InsertOnSubmit(config = new PddConfig { Name = name, CacheTime = 0 });
				config.Value = nameValues[i + 1].ToString();
			}
			LinqHelper.Context.SubmitChanges();
		}

		/// <summary>Competition settings, and a ticket with one question more than a game takes.</summary>
		public static void Competition(int maxUsers, int questions, int maxErrors)
		{
			// These timings match the asserts elsewhere: a new game starts in about 10 minutes,
			// and a player who never answers is shown a 20-minute time.
			Config("PddCompetition_AwaitingTime", 10, "PddCompetition_Duration", 20, "PddCompetition_MaxUsers", maxUsers,
				"PddCompetition_QuestionsCount", questions, "PddCompetition_MaxErrors", maxErrors, "PddCompetition_NormalizingFactor", 20);
			// For example, questions: 3 fills ticket 1 with questions 1 to 4, every answer 1 being
			// right.
			for (int n = 1; n <= questions + 1; n++)
				Question(1, n);
		}

		/// <summary>The game's clock moves on: it started <paramref name="ago"/> before now.</summary>
		public static void Started(int gameId, TimeSpan ago)
		{
			// Rewrites StartDate in a request with no signed-in user. Callers pass one second to
			// start a game, or the duration plus some seconds to end it.
			WebHost.BeginRequest(null);
			LinqHelper.Context.PddGames.Single(g => g.Id == gameId).StartDate = DateTime.Now - ago;
			LinqHelper.Context.SubmitChanges();
		}

		/// <summary>
		/// The player answers the competition's next questions with the given answer numbers, a page
		/// (request) for each answer, and is left signed in on a new page.
		/// </summary>
		public static void Play(string login, int seconds, params int[] answers)
		{
			// Each answer gets a new request as the player. The player's game and next question
			// are looked up afresh each time, and the answer is picked by its number within that
			// question and logged with the given seconds.
			foreach (int answer in answers)
			{
				WebHost.BeginRequest(login);
				Member member = DataLayer.Member.CurrentUser;
				// A null CurrentUser means the login belongs to a company.
				PddGame game = member != null ? PddCompetition.GetUserGame(member) : PddCompetition.GetCompanyGame(global::Company.CurrentCompany);
				PddQuestion question = member != null ? PddCompetition.GetNextQuestion(game, member) : PddCompetition.GetNextQuestion(game, global::Company.CurrentCompany);
				game.Log(question.Id, question.GetAnswer(answer).Id, seconds);
			}
			// The last request leaves the player signed in, so callers can check
			// Member.CurrentUser or Company.CurrentCompany next.
			WebHost.BeginRequest(login);
		}

		public static PddStatistic StatisticOf(string login)
		{
			WebHost.BeginRequest(null);
			Member member = DataLayer.Member.GetMemberByLogin(login);
			return member != null ? PddStatistic.GetByUser(member) : PddStatistic.GetByCompany(global::Company.GetCompanyByLogin(login));
		}
	}

	public class PddTrainingTests : Hosted
	{
		[Fact]
		public void Training_AsksEveryQuestionOncePerRound_AndScoresTheMembersAnswers()
		{
			// A right answer scores 3 and a wrong one -2.
			PddData.Config("PddTrainig_PositiveScore", 3, "PddTrainig_NegativeScore", -2);
			for (int n = 1; n <= 3; n++)
				PddData.Question(1, n);
			PddData.Member("ivanov");

			WebHost.BeginRequest("ivanov");
			PddTraining.ClearTrainigScores();
			var asked = new List<int>();
			// Three draws: the first is answered 1, which is right, and the next two are answered
			// 2, which is wrong, taking 10, 20 and 30 seconds.
			for (int i = 0; i < 3; i++)
			{
				PddQuestion question = PddTraining.GetRandomQuestion();
				asked.Add(question.Id);
				bool right = PddGame.CheckResponse(question.Id, question.GetAnswer(i == 0 ? 1 : 2).Id);
				PddTraining.QuestionsCount++;
				if (!right)
					PddTraining.ErrorsCount++;
				PddTraining.UpdateStatictic(Member.CurrentUser, right, 10 * (i + 1));
			}
			// The three draws gave three different questions, and a fourth draw still returns a
			// question. The session score is 3 - 2 - 2 = -1.
			Assert.Equal(3, asked.Distinct().Count());
			Assert.NotNull(PddTraining.GetRandomQuestion());
			Assert.Equal(1, PddTraining.RightsCount);
			Assert.Equal(-1, PddTraining.TrainigScore);
			// Clearing resets the session score and counters and restarts the training clock.
			PddTraining.ClearTrainigScores();
			Assert.Equal(new[] { 0, 0, 0 }, new[] { PddTraining.TrainigScore, PddTraining.QuestionsCount, PddTraining.ErrorsCount });
			Assert.True(PddTraining.TrainigTime < TimeSpan.FromSeconds(1));

			// The stored statistic keeps the totals after the session is cleared: 3 questions, 1
			// right, -1 points, and a rating and cash box of -1 each.
			PddStatistic stat = PddData.StatisticOf("ivanov");
			Assert.Equal(new int?[] { 3, 1, -1, -1, -1 }, new[] { stat.TotalTrainingQuestions, stat.TotalTrueTrainingAnswers, stat.TotalTrainingPoints, stat.Rating, stat.CashBox });
			// running means (10, then (10*1+20)/2 = 15, then (15*2+30)/3 = 20) and an integer percent
			Assert.Equal(new int?[] { 20, 20, 33 }, new[] { stat.AverageTrainingAnswerTime, stat.AverageResponseTime, stat.TrueAnswersPercent });
		}

		[Fact]
		public void GetRandomQuestion_WithNoQuestionsCounted_DoesNotSpinOnTheNextDraw()
		{
			// The current HttpContext is captured so the worker thread runs with the same request.
			HttpContext request = HttpContext.Current;
			// A cached total of 0 questions. Both draws must finish within 10 seconds, and the
			// entry is removed afterwards so that other tests never see it.
			HttpRuntime.Cache.Insert("PddTrainigTotalQuestionsCount", 0);
			try
			{
				Task draws = Task.Run(() =>
				{
					HttpContext.Current = request;
					PddTraining.GetRandomQuestion();
					PddTraining.GetRandomQuestion();
				});
				Assert.True(draws.Wait(TimeSpan.FromSeconds(10)));
			}
			finally
			{
				HttpRuntime.Cache.Remove("PddTrainigTotalQuestionsCount");
			}
		}

		[Fact]
		public void UpdateStatictic_ScoresTheSessionWithoutAPlayer_AndACompanyFromAnEmptyWallet()
		{
			PddData.Config("PddTrainig_PositiveScore", 3, "PddTrainig_NegativeScore", -2);
			PddData.Company("autoservice");

			WebHost.BeginRequest("autoservice");
			// With no member, UpdateStatictic still scores the session: 0 + 3 = 3. The company's
			// wrong answer then gives 3 - 2 = 1.
			PddTraining.UpdateStatictic((Member)null, true, 5);
			Assert.Equal(3, PddTraining.TrainigScore);
			PddTraining.UpdateStatictic(Company.CurrentCompany, false, 8);
			Assert.Equal(1, PddTraining.TrainigScore);

			// Only the company's answer reaches its statistic: 1 question, 0 right, a rating and
			// cash box of -2 starting from an empty wallet, an 8-second average and 0 percent.
			PddStatistic stat = PddData.StatisticOf("autoservice");
			Assert.Equal(new int?[] { 1, 0, -2, -2, 8, 0 }, new[] { stat.TotalTrainingQuestions, stat.TotalTrueTrainingAnswers, stat.Rating, stat.CashBox,
				stat.AverageTrainingAnswerTime, stat.TrueAnswersPercent });
		}

		[Fact]
		public void WithoutASession_NoQuestionIsDrawnAndTheScoreIsZero_ButTheCountersThrow()
		{
			// With the session removed from the context, no question is drawn and the score reads
			// 0, while TrainigTime, ErrorsCount and QuestionsCount throw NullReferenceException.
			SessionStateUtility.RemoveHttpSessionStateFromContext(HttpContext.Current);
			Assert.Null(PddTraining.GetRandomQuestion());
			Assert.Equal(0, PddTraining.TrainigScore);
			Assert.Throws<NullReferenceException>(() => PddTraining.TrainigTime);
			Assert.Throws<NullReferenceException>(() => PddTraining.ErrorsCount);
			Assert.Throws<NullReferenceException>(() => PddTraining.QuestionsCount);
		}
	}

	public class PddGameTests : Hosted
	{
		[Fact]
		public void ExamGame_ServesEveryQuestionOnce_LogsTheSignedInMembersAnswers_AndSavesItsStatus()
		{
			// The first question's right answer is 2 and the second's is 1. Both get answer 2
			// below, so only the first is logged as right.
			PddQuestion first = PddData.Question(1, 1, right: 2), second = PddData.Question(1, 2);
			first.Image = "sign.png";
			// An answer links back to its question through PDDVoprosyPDDOtvetyArticles.
			Assert.Equal(first.Id, first.GetAnswer(2).PDDVoprosyPDDOtvetyArticles.Single().PddQuestion_ID);
			LinqHelper.Context.SubmitChanges();
			PddData.Member("ivanov");
			var game = new PddGame { GameType = (int)GameType.Exam };
			// With only two questions in the table, drawing 2 at random puts both into the game.
			game.Questions.Add(PddQuestion.GetRandomQuestions(2));
			LinqHelper.Context.PddGames.InsertOnSubmit(game);
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest("ivanov");
			// The game is reloaded by id inside the member's request.
			game = new PddGame(game.Id);
			var served = new List<int>();
			for (int i = 1; i <= 2; i++)
			{
				// GetNextQuestion serves the unlogged questions numbered 1 and then 2, and returns
				// null once both are logged.
				PddQuestion next = game.GetNextQuestion();
				Assert.Equal(i, next.CurrentNumber);
				served.Add(next.Id);
				game.Log(next.Id, next.GetAnswer(2).Id, 7);
			}
			Assert.Null(game.GetNextQuestion());
			// The status is saved through the game entity taken from the context.
			LinqHelper.Context.PddGames.Single(g => g.Id == game.Id).UpdateStatus(PddGameStatus.Success);

			WebHost.BeginRequest(null);
			Assert.Equal(new[] { first.Id, second.Id }, served.OrderBy(id => id).ToArray());
			var logs = LinqHelper.Context.PddLogs.Where(l => l.Game_ID == game.Id).ToDictionary(l => l.Question.Value);
			Assert.Equal(new bool?[] { true, false }, new[] { logs[first.Id].Result, logs[second.Id].Result });
			Assert.Equal("ivanov", logs[first.Id].User.Login);
			Assert.Equal((int)PddGameStatus.Success, LinqHelper.Context.PddGames.Single(g => g.Id == game.Id).GameStatus);
			Assert.Equal("/upload/contents/344/sign.png", PddQuestion.GetById(first.Id).ImageUrl);
			Assert.Equal(new[] { "Ответ 1", "Ответ 2" }, PddQuestion.GetByNumber(1, 2).Answers.OrderBy(a => a.Number).Select(a => a.Answer).ToArray());
			// Two questions with two answers each make 4 answers in all.
			Assert.Equal(4, PddAnswer.GetAll().Count);
			Assert.True(PddAnswer.GetById(PddQuestion.GetById(first.Id).GetAnswer(2).Id).IsRight);
		}
	}

	public class PddGameLogTests : Hosted
	{
		[Fact]
		public void Log_NeedsAPlayerAGameAndAQuestion_PrefersTheMember_AndLeavesLoggedQuestionsOut()
		{
			PddQuestion first = PddData.Question(2, 1), second = PddData.Question(2, 2);
			PddData.Member("both");
			PddData.Company("both");
			PddData.Company("autoservice");
			var game = new PddGame { GameType = (int)GameType.Exam };
			game.Questions.Add(new List<PddQuestion> { first, second });
			LinqHelper.Context.PddGames.InsertOnSubmit(game);
			LinqHelper.Context.SubmitChanges();
			int right = first.GetAnswer(1).Id;

			WebHost.BeginRequest(null);
			// Log throws ArgumentException when no player is signed in, for a game made without an
			// id, and for question id 0.
			Assert.Throws<ArgumentException>(() => new PddGame(game.Id).Log(first.Id, right, 5));
			WebHost.BeginRequest("autoservice");
			Assert.Throws<ArgumentException>(() => new PddGame().Log(first.Id, right, 5));
			Assert.Throws<ArgumentException>(() => new PddGame(game.Id).Log(0, right, 5));
			// The company logs a right answer to the first question.
			new PddGame(game.Id).Log(first.Id, right, 5);

			WebHost.BeginRequest("both");
			// "both" is a member and a company at once. The member is preferred, and is served the
			// second question as number 2 because the first is already logged in this game.
			PddQuestion next = new PddGame(game.Id).GetNextQuestion();
			Assert.Equal(new[] { second.Id, 2 }, new[] { next.Id, next.CurrentNumber });
			// The member answers the second question with the first question's answer id.
			new PddGame(game.Id).Log(second.Id, right, 5);

			WebHost.BeginRequest(null);
			var logs = LinqHelper.Context.PddLogs.Where(l => l.Game_ID == game.Id).OrderBy(l => l.Id).ToList();
			Assert.Equal(new[] { "autoservice", null }, logs.Select(l => l.Company == null ? null : l.Company.Login));
			Assert.Equal(new[] { null, "both" }, logs.Select(l => l.User == null ? null : l.User.Login));
			// a right answer counts only for the question it is linked to
			Assert.Equal(new bool?[] { true, false }, logs.Select(l => l.Result));
			// Answer 2 of the first question is wrong.
			Assert.False(PddGame.CheckResponse(first.Id, first.GetAnswer(2).Id));
		}
	}

	public class PddCompetitionTests : Hosted
	{
		[Fact]
		public void Competition_TwoMembersAndACompanyJoinOneGame_PlayAndAreRankedAndPaid()
		{
			// A game for 3 players, with 3 questions and up to 2 mistakes.
			PddData.Competition(maxUsers: 3, questions: 3, maxErrors: 2);
			int ivanov = PddData.Member("ivanov").Id, petrov = PddData.Member("petrov").Id, company = PddData.Company("autoservice").Id;

			WebHost.BeginRequest("ivanov");
			// The first Create opens a game that waits about 10 minutes to start. The later Create
			// calls by petrov and by the company join that same game.
			PddGame game = PddCompetition.Create(Member.CurrentUser, false);
			Assert.False(game.IsStartedCompetition);
			Assert.InRange(game.TimeToStartCompetition.TotalMinutes, 9.9, 10);
			WebHost.BeginRequest("petrov");
			Assert.Equal(game.Id, PddCompetition.Create(Member.CurrentUser, false).Id);
			WebHost.BeginRequest("autoservice");
			Assert.Equal(game.Id, PddCompetition.Create(Company.CurrentCompany, false).Id);

			// Started a second ago, the game is running but not ended, and holds questions 1 to 3
			// out of the four-question ticket.
			PddData.Started(game.Id, TimeSpan.FromSeconds(1));
			game = LinqHelper.Context.PddGames.Single(g => g.Id == game.Id);
			Assert.True(game.IsStartedCompetition);
			Assert.False(game.IsEndedCompetition);
			Assert.Equal(new int?[] { 1, 2, 3 }, game.Questions.Select(q => q.Number).OrderBy(n => n));
			Assert.Equal(new[] { 2, 1 }, new[] { game.Users.Count, game.Companies.Count });
			// ivanov answers all three right in 5 seconds each. Afterwards GetUserGame returns
			// null, while GetUserGameEx still finds the game.
			PddData.Play("ivanov", 5, 1, 1, 1);
			Assert.Null(PddCompetition.GetUserGame(Member.CurrentUser));
			Assert.Equal(game.Id, PddCompetition.GetUserGameEx(Member.CurrentUser).Id);
			// petrov gets one of the three wrong, taking 4 seconds each.
			PddData.Play("petrov", 4, 1, 2, 1);

			WebHost.BeginRequest(null);
			// both are at 100 % (no more than 2 mistakes): the faster one wins; the company never played
			List<PddGame.CompetitionResult> results = PddGame.GetcompetitionResults(game.Id);
			Assert.Equal(new[] { "petrov", "ivanov", "autoservice" }, results.Select(r => r.User != null ? r.User.Login : r.Company.Login));
			Assert.Equal(new[] { 1, 2, 0 }, results.Select(r => r.Place));
			Assert.Equal(new[] { 100d, 100d, 0d }, results.Select(r => r.WinnPercent));
			// The company that never answered is shown the full 20-minute duration.
			Assert.Equal(TimeSpan.FromMinutes(20), results[2].Time);
			// First place gets 60 points, second 30, and the non-finisher 0.
			Assert.Equal(new[] { 60, 30, 0 }, new[] { PddCompetition.GetUserPoints(game.Id, petrov), PddCompetition.GetUserPoints(game.Id, ivanov), PddCompetition.GetCompanyPoints(game.Id, company) });

			Member player = Member.GetMemberByID(petrov);
			PddCompetition.UpdateStatictic(PddCompetition.GetUserGameEx(player), player);
			Company idle = Company.GetCompanyById(company);
			PddCompetition.UpdateStatictic(PddCompetition.GetCompanyGameEx(idle), idle);
			PddStatistic stat = PddData.StatisticOf("petrov");
			// petrov's statistic: 1 competition, 3 questions, 2 right, and 60 points also added to
			// rating and cash box. It shows a 4-second average and 66 percent, which is 2 of 3 cut
			// to a whole number.
			Assert.Equal(new int?[] { 1, 3, 2, 60, 60, 60, 4, 4, 66 }, new[] { stat.TotalCompetitions, stat.TotalCompetitionQuestions, stat.TotalTrueCompetionAnswers,
				stat.TotalCompetitionsPoints, stat.Rating, stat.CashBox, stat.AverageCompetitionsAnswerTime, stat.AverageResponseTime, stat.TrueAnswersPercent });
			// The company, having answered nothing, gets no statistic row from UpdateStatictic.
			Assert.False(LinqHelper.Context.PddStatistics.Any(s => s.Company_ID == company));
		}
	}

	public class PddMatchmakingTests : Hosted
	{
		[Fact]
		public void Create_ReusesAnOpenOrSharedGame_AndPassesFullAndLonelyStartedGames()
		{
			// Games hold 2 players.
			PddData.Competition(maxUsers: 2, questions: 2, maxErrors: 2);
			PddData.Member("anna");
			PddData.Member("boris");
			PddData.Member("cyril");

			WebHost.BeginRequest("anna");
			// anna's second Create returns her own open game, and boris joins it. With that game
			// full, cyril gets a new one, which GetExistingGame now returns.
			int first = PddCompetition.Create(Member.CurrentUser, false).Id;
			Assert.Equal(first, PddCompetition.Create(Member.CurrentUser, false).Id);
			WebHost.BeginRequest("boris");
			Assert.Equal(first, PddCompetition.Create(Member.CurrentUser, false).Id);
			WebHost.BeginRequest("cyril");
			int second = PddCompetition.Create(Member.CurrentUser, false).Id;
			Assert.NotEqual(first, second);
			Assert.Equal(second, PddCompetition.GetExistingGame().Id);

			// After both games start, anna's Create still returns her game. cyril, alone in his
			// started game, is given a third game where he is the only player.
			PddData.Started(first, TimeSpan.FromSeconds(1));
			PddData.Started(second, TimeSpan.FromSeconds(1));
			WebHost.BeginRequest("anna");
			Assert.Equal(first, PddCompetition.Create(Member.CurrentUser, false).Id);
			WebHost.BeginRequest("cyril");
			int third = PddCompetition.Create(Member.CurrentUser, false).Id;
			Assert.NotEqual(second, third);
			Assert.Equal(1, LinqHelper.Context.PddGames.Single(g => g.Id == third).Users.Count);
			Assert.Null(PddCompetition.GetExistingGame(Member.CurrentUser));
			// With the flag true, Create gives cyril a game other than the third, and
			// GetExistingGame offers the third game to boris.
			Assert.NotEqual(third, PddCompetition.Create(Member.CurrentUser, true).Id);
			WebHost.BeginRequest("boris");
			Assert.Equal(third, PddCompetition.GetExistingGame(Member.CurrentUser).Id);
		}
	}

	public class PddCompetitionResultsTests : Hosted
	{
		[Fact]
		public void Results_ScoreMistakesAndUnansweredQuestions_PlaceOnlyFinishers_AndEndWithTheTime()
		{
			// A game for 4 players, with 4 questions and up to 3 mistakes.
			PddData.Competition(maxUsers: 4, questions: 4, maxErrors: 3);
			int careful = PddData.Member("careful").Id, reckless = PddData.Member("reckless").Id, quitter = PddData.Member("quitter").Id, fast = PddData.Company("fast").Id;
			int game = 0;
			// All four players join one game, and the id from the last Create is kept.
			foreach (string login in new[] { "careful", "reckless", "quitter", "fast" })
			{
				WebHost.BeginRequest(login);
				game = Member.CurrentUser != null ? PddCompetition.Create(Member.CurrentUser, false).Id : PddCompetition.Create(Company.CurrentCompany, false).Id;
			}
			PddData.Started(game, TimeSpan.FromSeconds(1));

			// careful answers four right at 5 seconds each. reckless gives three wrong answers,
			// after which GetUserGame returns null. quitter answers one question right and stays
			// in the game. fast gets two right and two wrong at 2 seconds each.
			PddData.Play("careful", 5, 1, 1, 1, 1);
			PddData.Play("reckless", 1, 2, 2, 2);
			Assert.Null(PddCompetition.GetUserGame(Member.CurrentUser));
			PddData.Play("quitter", 1, 1);
			Assert.Equal(game, PddCompetition.GetUserGame(Member.CurrentUser).Id);
			PddData.Play("fast", 2, 1, 2, 1, 2);
			Assert.Null(PddCompetition.GetCompanyGame(Company.CurrentCompany));

			WebHost.BeginRequest(null);
			List<PddGame.CompetitionResult> results = PddGame.GetcompetitionResults(game);
			// fast and careful both reach 100 percent because their mistakes stay within 3, and
			// fast wins on time. quitter's 1 of 4 gives 25 percent and reckless gets 0, and
			// neither is placed.
			Assert.Equal(new[] { "fast", "careful", "quitter", "reckless" }, results.Select(r => r.User != null ? r.User.Login : r.Company.Login));
			Assert.Equal(new[] { 100d, 100d, 25d, 0d }, results.Select(r => r.WinnPercent));
			Assert.Equal(new[] { 1, 2, 0, 0 }, results.Select(r => r.Place));
			Assert.Equal(new[] { 80, 40, 0, 0 }, new[] { PddCompetition.GetCompanyPoints(game, fast), PddCompetition.GetUserPoints(game, careful),
				PddCompetition.GetUserPoints(game, quitter), PddCompetition.GetUserPoints(game, reckless) });

			// UpdateStatictic records no competition for the unplaced quitter. The winning company
			// gets 1 competition, 80 in its cash box and a 2-second average.
			Member player = Member.GetMemberByID(quitter);
			PddCompetition.UpdateStatictic(PddCompetition.GetUserGameEx(player), player);
			Company company = Company.GetCompanyById(fast);
			PddCompetition.UpdateStatictic(PddCompetition.GetCompanyGameEx(company), company);
			Assert.Equal(0, PddData.StatisticOf("quitter").TotalCompetitions);
			Assert.Equal(new int?[] { 1, 80, 2 }, new[] { PddData.StatisticOf("fast").TotalCompetitions, PddData.StatisticOf("fast").CashBox, PddData.StatisticOf("fast").AverageCompetitionsAnswerTime });

			// the game time is over: only GetUserGameEx still shows it, for 11 seconds
			PddData.Started(game, TimeSpan.FromMinutes(20) + TimeSpan.FromSeconds(5));
			Assert.True(LinqHelper.Context.PddGames.Single(g => g.Id == game).IsEndedCompetition);
			Assert.Null(PddCompetition.GetUserGame(Member.GetMemberByID(quitter)));
			Assert.Equal(game, PddCompetition.GetUserGameEx(Member.GetMemberByID(quitter)).Id);
			// By now GetCompanyGameEx already returns null for fast.
			Assert.Null(PddCompetition.GetCompanyGameEx(Company.GetCompanyById(fast)));
			PddData.Started(game, TimeSpan.FromMinutes(20) + TimeSpan.FromSeconds(12));
			Assert.Null(PddCompetition.GetUserGameEx(Member.GetMemberByID(quitter)));
		}
	}

	public class PddStatisticTests : Hosted
	{
		[Fact]
		public void Statistics_AreMadeOnFirstRead_AndTheWalletTakesCreditsAndDebits()
		{
			Member member = PddData.Member("ivanov");
			Company company = PddData.Company("autoservice");
			// PddData.Member already leaves one statistic row for the member, and GetByUser
			// returns that row rather than adding another.
			int row = LinqHelper.Context.PddStatistics.Single(s => s.User_ID == member.Id).Id;

			WebHost.BeginRequest(null);
			PddStatistic stat = PddStatistic.GetByUser(Member.GetMemberByID(member.Id));
			Assert.Equal(row, stat.Id);
			// A fresh row has a null cash box and zero totals, and a company's row starts the same
			// way.
			Assert.Null(stat.CashBox);
			Assert.Equal(new[] { 0, 0 }, new[] { stat.TotalQuestions, stat.TotalTrueAnswers });
			Assert.Null(PddStatistic.GetByCompany(Company.GetCompanyById(company.Id)).CashBox);
			// CashBack adds and CashUp subtracts, giving 100 - 30 = 70 for the member. The
			// company's id goes through CashUp too and ends at -5.
			PddStatistic.CashBack(member.Id, 100);
			PddStatistic.CashUp(member.Id, 30);
			PddStatistic.CashUp(company.Id, 5);

			WebHost.BeginRequest(null);
			Assert.Equal(70, PddStatistic.GetByUser(Member.GetMemberByID(member.Id)).CashBox);
			Assert.Equal(-5, PddStatistic.GetByCompany(Company.GetCompanyById(company.Id)).CashBox);
			Assert.Equal(1, LinqHelper.Context.PddStatistics.Count(s => s.User_ID == member.Id));
		}

		[Fact]
		public void GetByUser_FailsOnASecondRow_AndTotalsFailOnAnUnsetCounter()
		{
			Member member = PddData.Member("petrov");
			// A second statistic row for the same member makes GetByUser throw
			// InvalidOperationException. Reading TotalQuestions on that new row, whose counters
			// are unset, throws the same exception.
			var second = new PddStatistic { User = member };
			LinqHelper.Context.PddStatistics.InsertOnSubmit(second);
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			Assert.Throws<InvalidOperationException>(() => PddStatistic.GetByUser(Member.GetMemberByID(member.Id)));
			Assert.Throws<InvalidOperationException>(() => LinqHelper.Context.PddStatistics.Single(s => s.Id == second.Id).TotalQuestions);
		}

		[Fact]
		public void UserLevel_MatchesInclusiveBounds_ElseTheDefaultLevel_AndMembersCanGoPro()
		{
			Member member = PddData.Member("sidorov");
			// A default level, and one for 60 to 80 percent, 5 to 15 seconds and at least 50
			// questions. The lambda stores the three values and submits before asking for the
			// level.
			LinqHelper.Context.PddLevels.InsertOnSubmit(new PddLevel { Name = "Новичок", IsDefault = true, MinPercent = 0, MaxPercent = 0, MinTime = 0, MaxTime = 0, MinQuestions = 0 });
			LinqHelper.Context.PddLevels.InsertOnSubmit(new PddLevel { Name = "Знаток", IsDefault = false, MinPercent = 60, MaxPercent = 80, MinTime = 5, MaxTime = 15, MinQuestions = 50 });
			PddStatistic stat = PddStatistic.GetByUser(member);
			Func<int, int, int, string> level = (percent, time, questions) =>
			{
				stat.TrueAnswersPercent = percent;
				stat.AverageResponseTime = time;
				stat.TotalTrainingQuestions = questions;
				LinqHelper.Context.SubmitChanges();
				return PddLevel.GetUserLevel(member.Id).Name;
			};

			// Both bounds are inclusive. Leaving any one range, such as 81 percent, 4 seconds or
			// 49 questions, or asking for id 0, falls back to the default level.
			Assert.Equal("Знаток", level(80, 15, 50));
			Assert.Equal("Знаток", level(60, 5, 50));
			Assert.Equal("Новичок", level(81, 15, 50));
			Assert.Equal("Новичок", level(60, 4, 50));
			Assert.Equal("Новичок", level(70, 10, 49));
			Assert.Equal("Новичок", PddLevel.GetUserLevel(0).Name);

			Assert.Equal(MemberType.Default, member.MemberAccountType);
			// Setting MemberAccountType to Pro and submitting persists it across requests.
			member.MemberAccountType = MemberType.Pro;
			LinqHelper.Context.SubmitChanges();
			WebHost.BeginRequest(null);
			Assert.Equal(MemberType.Pro, Member.GetMemberByID(member.Id).MemberAccountType);
		}
	}

	public class GarageTests : Hosted
	{
		[Fact]
		public void Garage_GivesAPlayerTheCheapestStarterCar_AndKeepsItsTuning()
		{
			Member member = PddData.Member("ivanov");
			Company company = PddData.Company("autoservice");
			LinqHelper.Context.SiteConfigurations.InsertOnSubmit(new SiteConfiguration { Key = "GarageCarChangeColorOnlyForProUsers", Value = "True" });
			LinqHelper.Context.SiteConfigurations.InsertOnSubmit(new SiteConfiguration { Key = "GarageCarAerographyOnlyForProUsers", Value = "нет" });
			LinqHelper.Context.SubmitChanges();
			// Before any shop car exists, the default image is an empty string.
			Assert.Equal("", GarageCar.GetDefaultCarImage(member.Id));

			var starter = new PddLevel { Name = "Новичок", IsDefault = true };
			var pro = new PddLevel { Name = "Профи", IsDefault = false };
			// Among category 0 cars open to the default level, Запорожец at 300 is the cheapest.
			// Лада costs less but needs the other level, and Карт is in category 1.
			var cars = new[] { new ShopCar { Name = "Волга", Cost = 500, MinLevel = starter, Category = 0, Image = "volga.png" },
				new ShopCar { Name = "Запорожец", Cost = 300, MinLevel = starter, Category = 0, Image = "zaz.png" },
				new ShopCar { Name = "Лада", Cost = 100, MinLevel = pro, Category = 0 }, new ShopCar { Name = "Карт", Cost = 50, MinLevel = starter, Category = 1 } };
			LinqHelper.Context.ShopCars.InsertAllOnSubmit(cars);
			var aerography = new AerographyCar { Image = "flames.png" };
			LinqHelper.Context.AerographyCars.InsertOnSubmit(aerography);
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			// The first call creates the member's garage car, and the second call returns that
			// same car.
			GarageCar car = GarageCar.GetDefaultCar(member.Id);
			Assert.Equal("Запорожец", car.ShopCar.Name);
			Assert.Equal(car.Id, GarageCar.GetDefaultCar(member.Id).Id);
			Assert.Equal("/upload/contents/353/zaz.png", GarageCar.GetDefaultCarImage(member.Id));
			Assert.Equal("/upload/contents/353/zaz.png", car.ShopCar.ImageUrl);
			// Color, aerography and pumped image are changed on the loaded car and saved through
			// the static UpdateCar.
			car.Color = "ff0000";
			car.AerographyCar = GarageCar.GetAerographies().Single();
			car.PumpedImage = "zaz-flames.png";
			GarageCar.UpdateCar();
			// A company gets the same default car.
			Assert.Equal("Запорожец", GarageCar.GetDefaultCar(company.Id).ShopCar.Name);

			WebHost.BeginRequest(null);
			GarageCar saved = GarageCar.GetMemberCars(member.Id).Single();
			Assert.Equal("ff0000", saved.Color);
			Assert.Equal("flames.png", GarageCar.GetAerographyCarsAeroId(saved.AerographyCar_ID.Value).Image);
			// Once a pumped image is set, the default image shows it instead of the shop car's
			// image.
			Assert.Equal("/upload/contents/354/zaz-flames.png", GarageCar.GetDefaultCarImage(member.Id));
			Assert.Equal(cars[1].Id, GarageCar.GetCarShopIdByGarageCarId(saved.Id));
			Assert.Equal(member.Id, GarageCar.GetCarById(saved.Id).User_ID);
			Assert.Equal(company.Id, GarageCar.GetCompanyCars(company.Id).Single().Company_ID);
			Assert.True(SiteConfiguration.GarageProAccountPermissions.ColorOnlyForPro);
			Assert.True(SiteConfiguration.GarageProAccountPermissions.AeroOnlyForPro);
		}
	}

	public class PddOpinionTests : Hosted
	{
		[Fact]
		public void Opinions_WaitForModeration_AndTheRandomOneSkipsTheOneShown()
		{
			Member member = PddData.Member("ivanov");
			var opinions = new List<PDDOpinion>();
			foreach (string text in new[] { "Полезно", "Интересно", "Сложно" })
			{
				// Each opinion is added with Publish set to true, yet every stored opinion comes
				// back unpublished.
				opinions.Add(new PDDOpinion { Text = text, User = member, Publish = true });
				PDDOpinion.Add(opinions.Last());
			}

			WebHost.BeginRequest(null);
			Assert.All(LinqHelper.Context.PDDOpinions, o => Assert.False(o.Publish));
			// With none published, GetRamdomOpinion returns null.
			Assert.Null(PDDOpinion.GetRamdomOpinion(0));
			// Publishing all but Сложно leaves two published opinions.
			foreach (PDDOpinion opinion in LinqHelper.Context.PDDOpinions.Where(o => o.Text != "Сложно"))
				opinion.Publish = true;
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			// Skipping the first opinion's id always leaves Интересно, while skipping 0 lets 50
			// draws return both.
			for (int i = 0; i < 10; i++)
				Assert.Equal("Интересно", PDDOpinion.GetRamdomOpinion(opinions[0].Id).Text);
			Assert.Equal(new[] { "Интересно", "Полезно" }, Enumerable.Range(0, 50).Select(i => PDDOpinion.GetRamdomOpinion(0).Text).Distinct().OrderBy(t => t));
		}
	}
}
