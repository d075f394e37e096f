/*
 * Matches members and companies into timed quiz competitions stored through the shared LINQ data
 * context, and scores them afterwards. Create either returns the participant's current game, adds
 * it to a game that has not started and still has room, or inserts a new game with random
 * questions that starts after a waiting period. The GetUserGame and GetCompanyGame families find a
 * participant's latest game still inside its time window. GetNextQuestion walks the questions in
 * Number order, skipping ones already logged. UpdateStatictic turns a finished game's logs and
 * place-based points into running totals in the participant's statistics record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Security;
using System.Linq.Expressions;

using Quantumart.QPublishing.Database;
using System.Web;
using DataLayer;

namespace Pdd
{
	public class PddCompetition
	{
		#region Cache

		/// <summary>
		/// Shared by every locking method here, so reads of games run together while adding
		/// participants and inserting games is exclusive.
		/// </summary>
		private static ReaderWriterLockSlim cacheLock = new ReaderWriterLockSlim();

		#endregion

		#region User

		/// <summary>
		/// Returns the member's game, reusing one where allowed, otherwise joining an open game or
		/// creating a new one; createIfExists set to true skips the reuse check.
		/// </summary>
		public static PddGame Create(Member user, bool createIfExists)
		{
			if (user == null) throw new SecurityException("Could'n create game for anonimus user");

			cacheLock.EnterUpgradeableReadLock();
			try
			{
				if (!createIfExists)
				{
					PddGame existingUserGame = GetUserGame(user);
					// A current game is reused if it has not started yet, or if it has started
					// with more than one participant in total across users and companies.
					if (existingUserGame != null && (!existingUserGame.IsStartedCompetition || (existingUserGame.IsStartedCompetition && existingUserGame.Users.Count + existingUserGame.Companies.Count > 1))) return existingUserGame;
				}

				// Если есть незаполненные игры, используем классический вариант:
				PddGame game = GetExistingGame(user);
				// An open game from GetExistingGame has not started, has fewer than MaxUsers
				// participants and does not already contain this member.
				if (game != null)
				{
					cacheLock.EnterWriteLock();
					try
					{
						game.Users.Add(user);
						// SubmitChanges persists the new game-to-member link before the game is
						// returned.
						LinqHelper.Context.SubmitChanges();
						return game;
					}
					finally { cacheLock.ExitWriteLock(); }
				}


				// Незаполненных игр нет, создаем новую игру:
				cacheLock.EnterWriteLock();

				// На этом этапе ряды синхронизированы и теоретически игра может появиться только если кто нибудь создал ее сам в промежутке
				// между чтением доступных игр и созданием новой. Однако маловероятно, чтоб это случилось, здесь не делаем никаких связанных
				// с этим проверок.
				try
				{
					game = new PddGame();
					game.GameType = 3;
					// The new game starts AwaitingTimeMin minutes from now, which leaves time for
					// others to join through GetExistingGame.
					game.StartDate = DateTime.Now.AddMinutes(PddConfig.Competition.AwaitingTimeMin);
					game.Users.Add(user);
					// The game receives QuestionsCount random ticket questions at creation, so
					// every participant who joins later answers the same set.
					game.Questions.Add(PddQuestion.GetRandomTicketQuestions(PddConfig.Competition.QuestionsCount));
					LinqHelper.Context.PddGames.InsertOnSubmit(game);
					LinqHelper.Context.SubmitChanges();
					return game;
				}
				finally { cacheLock.ExitWriteLock(); }
			}
			finally { cacheLock.ExitUpgradeableReadLock(); }
		}


		/// <summary>
		/// Finds the member's most recent competition, the one with the highest game ID, whose
		/// start time plus Duration minutes is still in the future.
		/// </summary>
		public static PddGame GetUserGame(Member user)
		{
			if (user == null) throw new SecurityException("Could'n create game for anonimus user");

			cacheLock.EnterReadLock();
			try
			{
				PddGame game = LinqHelper.Context.GameToUsers.Where(item => item.PddGame.GameType == 3
																						   && item.PddGame.StartDate.Value.AddMinutes(PddConfig.Competition.Duration) > DateTime.Now
																						   && item.Member == user)
															 .OrderByDescending(item => item.PddGame_ID)
															 .Select(item => item.PddGame)
															 .FirstOrDefault();

				// The game is returned only while the member can keep answering: fewer logged
				// answers than questions and fewer wrong answers than MaxErrors. For example, with
				// MaxErrors 2, one wrong answer still returns the game and a second one returns
				// null.
				return (game != null && game.PddLogs.Where(item => item.User == user).Count() < game.Questions.Count && game.PddLogs.Where(item => item.User == user && (item.Result == false)).Count() < PddConfig.Competition.MaxErrors) ? game : null;
			}
			finally { cacheLock.ExitReadLock(); }
		}

		/// <summary>
		/// Same lookup as GetUserGame but with 11 extra seconds after the end time, and without the
		/// answer-count and error checks, so a game the member has finished or failed is still
		/// returned.
		/// </summary>
		public static PddGame GetUserGameEx(Member user)
		{
			if (user == null) throw new SecurityException("Could'n create game for anonimus user");

			cacheLock.EnterReadLock();
			try
			{
				PddGame game = LinqHelper.Context.GameToUsers.Where(item => item.PddGame.GameType == 3
																						   && item.PddGame.StartDate.Value.AddMinutes(PddConfig.Competition.Duration).AddSeconds(11) > DateTime.Now
																						   && item.Member == user)
															 .OrderByDescending(item => item.PddGame_ID)
															 .Select(item => item.PddGame)
															 .FirstOrDefault();

				return game;
			}
			finally { cacheLock.ExitReadLock(); }
		}

		/// <summary>
		/// Lists competitions that have not started yet and returns the first one that is under
		/// MaxUsers participants in total and does not already include this member; otherwise null.
		/// </summary>
		public static PddGame GetExistingGame(Member user)
		{
			if (user == null) throw new SecurityException("Could'n create game for anonimus user");

			cacheLock.EnterReadLock();
			try
			{
				List<PddGame> existingGames = LinqHelper.Context.PddGames.Where(item => item.GameType == 3
																						&& item.StartDate > DateTime.Now)
																		 .ToList();

				foreach (PddGame existingGame in existingGames)
					if (existingGame != null && existingGame.Users.Count + existingGame.Companies.Count < PddConfig.Competition.MaxUsers && !existingGame.Users.Contains(user))
						return existingGame;

				return null;
			}
			finally { cacheLock.ExitReadLock(); }
		}

		#endregion

		#region Company

		/// <summary>
		/// Company version of Create, with the same steps, but the participant is added through the
		/// Companies collection.
		/// </summary>
		public static PddGame Create(Company company, bool createIfExists)
		{
			if (company == null) throw new SecurityException("Could'n create game for anonimus member");

			cacheLock.EnterUpgradeableReadLock();
			try
			{
				if (!createIfExists)
				{
					PddGame existingCompanyGame = GetCompanyGame(company);
					// Same reuse rule as for members: the game is not started, or it is started
					// with more than one participant overall.
					if (existingCompanyGame != null && (!existingCompanyGame.IsStartedCompetition || (existingCompanyGame.IsStartedCompetition && existingCompanyGame.Users.Count + existingCompanyGame.Companies.Count > 1))) return existingCompanyGame;
				}

				// Если есть незаполненные игры, используем классический вариант:
				PddGame game = GetExistingGame(company);
				if (game != null)
				{
					cacheLock.EnterWriteLock();
					try
					{
						game.Companies.Add(company);
						LinqHelper.Context.SubmitChanges();
						return game;
					}
					finally { cacheLock.ExitWriteLock(); }
				}


				// Незаполненных игр нет, создаем новую игру:
				cacheLock.EnterWriteLock();

				// На этом этапе ряды синхронизированы и теоретически игра может появиться только если кто нибудь создал ее сам в промежутке
				// между чтением доступных игр и созданием новой. Однако маловероятно, чтоб это случилось, здесь не делаем никаких связанных
				// с этим проверок.
				try
				{
					game = new PddGame();
					game.GameType = 3;
					// As for members, the start is AwaitingTimeMin minutes ahead, and
					// QuestionsCount random questions are attached below.
					game.StartDate = DateTime.Now.AddMinutes(PddConfig.Competition.AwaitingTimeMin);
					game.Companies.Add(company);
					game.Questions.Add(PddQuestion.GetRandomTicketQuestions(PddConfig.Competition.QuestionsCount));
					LinqHelper.Context.PddGames.InsertOnSubmit(game);
					LinqHelper.Context.SubmitChanges();
					return game;
				}
				finally { cacheLock.ExitWriteLock(); }
			}
			finally { cacheLock.ExitUpgradeableReadLock(); }
		}


		/// <summary>
		/// Companies are matched by Company_ID, both on the game link and in the logs, rather than
		/// by comparing entity objects.
		/// </summary>
		public static PddGame GetCompanyGame(Company company)
		{
			if (company == null) throw new SecurityException("Could'n create game for anonimus member");

			cacheLock.EnterReadLock();
			try
			{
				PddGame game = LinqHelper.Context.GameToCompanies.Where(item => item.PddGame.GameType == 3
																						   && item.PddGame.StartDate.Value.AddMinutes(PddConfig.Competition.Duration) > DateTime.Now
																						   && item.Company_ID == company.Id)
																 .OrderByDescending(item => item.PddGame_ID)
																 .Select(item => item.PddGame)
																 .FirstOrDefault();

				// Returns the game only while the company has logged fewer answers than there are
				// questions and fewer wrong answers than MaxErrors.
				return (game != null && game.PddLogs.Where(item => item.Company_ID == company.Id).Count() < game.Questions.Count && game.PddLogs.Where(item => item.Company_ID == company.Id && (item.Result == false)).Count() < PddConfig.Competition.MaxErrors) ? game : null;
			}
			finally { cacheLock.ExitReadLock(); }
		}

		/// <summary>
		/// Unlike GetUserGameEx, this adds no extra seconds to the end of the window and only drops
		/// the answer-count and error checks.
		/// </summary>
		public static PddGame GetCompanyGameEx(Company company)
		{
			if (company == null) throw new SecurityException("Could'n create game for anonimus member");

			cacheLock.EnterReadLock();
			try
			{
				PddGame game = LinqHelper.Context.GameToCompanies.Where(item => item.PddGame.GameType == 3
																						   && item.PddGame.StartDate.Value.AddMinutes(PddConfig.Competition.Duration) > DateTime.Now
																						   && item.Company_ID == company.Id)
																 .OrderByDescending(item => item.PddGame_ID)
																 .Select(item => item.PddGame)
																 .FirstOrDefault();

				return game;
			}
			finally { cacheLock.ExitReadLock(); }
		}



		/// <summary>
		/// Picks the first not-yet-started competition with room under MaxUsers that the company
		/// has not joined yet.
		/// </summary>
		public static PddGame GetExistingGame(Company company)
		{
			if (company == null) throw new SecurityException("Could'n create game for anonimus member");

			cacheLock.EnterReadLock();
			try
			{
				List<PddGame> existingGames = LinqHelper.Context.PddGames.Where(item => item.GameType == 3
																						&& item.StartDate > DateTime.Now)
																		 .ToList();

				foreach (PddGame existingGame in existingGames)
					if (existingGame != null && existingGame.Users.Count + existingGame.Companies.Count < PddConfig.Competition.MaxUsers && !existingGame.Companies.Contains(company))
						return existingGame;

				return null;
			}
			finally { cacheLock.ExitReadLock(); }
		}


		#endregion Company

		/// <summary>
		/// Takes no lock and excludes no participant; the participant count is computed inside the
		/// query itself, from the link tables for members and companies.
		/// </summary>
		public static PddGame GetExistingGame()
		{
			PddGame game = LinqHelper.Context.PddGames.Where(t => t.GameType == 3
																						&& t.StartDate > DateTime.Now
																						&& (t.GameToUsers.Where(gu => gu.PddGame_ID == t.Id).Count() + t.GameToCompanies.Where(gc => gc.PddGame_ID == t.Id).Count()) < PddConfig.Competition.MaxUsers)
																 .FirstOrDefault();
			return game;
		}

		/// <summary>
		/// Returns the lowest-Number question the member has not logged yet, or null once every
		/// question has been answered.
		/// </summary>
		public static PddQuestion GetNextQuestion(PddGame game, Member user)
		{
			IEnumerable<int?> logs = game.PddLogs.Where(item => item.User == user).Select(x => x.Question);

			PddQuestion result = game.Questions.Where(x => logs == null || !logs.Contains(x.Id)).OrderBy(x => x.Number).FirstOrDefault();

			// CurrentNumber is the position shown to the participant: with 3 answers logged, the
			// next question is number 4.
			if (result != null) result.CurrentNumber = logs.Count() + 1;
			return result;
		}

		/// <summary>
		/// Same selection as the member overload, with logs matched by Company_ID.
		/// </summary>
		public static PddQuestion GetNextQuestion(PddGame game, Company company)
		{
			IEnumerable<int?> logs = game.PddLogs.Where(item => item.Company_ID == company.Id).Select(x => x.Question);

			PddQuestion result = game.Questions.Where(x => logs == null || !logs.Contains(x.Id)).OrderBy(x => x.Number).FirstOrDefault();

			if (result != null) result.CurrentNumber = logs.Count() + 1;
			return result;
		}

		/// <summary>
		/// Points depend on place: NormalizingFactor times the number of results divided by the
		/// member's place. For example, factor 10, 4 results and place 2 gives 20.
		/// </summary>
		public static int GetUserPoints(int gameId, int userId)
		{
			List<PddGame.CompetitionResult> customerTotals = PddGame.GetcompetitionResults(gameId);

			PddGame.CompetitionResult customerTotal = customerTotals.Where(t => t.User != null && t.User.Id == userId).SingleOrDefault();
			// A member with no result, or one with Place 0, gets 0 points, and this also keeps the
			// formula from dividing by zero.
			if (customerTotal == null || customerTotal.Place == 0) return 0;
			else return (int)(PddConfig.Competition.NormalizingFactor * (customerTotals.Count / (double)customerTotal.Place));
		}

		/// <summary>
		/// Same place-based formula as GetUserPoints, looking up the company's result row instead.
		/// </summary>
		public static int GetCompanyPoints(int gameId, int companyId)
		{
			List<PddGame.CompetitionResult> customerTotals = PddGame.GetcompetitionResults(gameId);

			PddGame.CompetitionResult customerTotal = customerTotals.Where(t => t.Company != null && t.Company.Id == companyId).SingleOrDefault();
			if (customerTotal == null || customerTotal.Place == 0) return 0;
			else return (int)(PddConfig.Competition.NormalizingFactor * (customerTotals.Count / (double)customerTotal.Place));
		}

		/// <summary>
		/// Updates the member's statistics only once the member has logged at least as many answers
		/// as the game has questions.
		/// </summary>
		public static void UpdateStatictic(PddGame game, Member user)
		{
			int questionCount = game.Questions.Count;
			if (game.PddLogs.Where(item => item.User != null && item.User.Id == user.Id).Count() >= questionCount)
			{
				PddStatistic statistic = PddStatistic.GetByUser(user);
				statistic.TotalCompetitions = statistic.TotalCompetitions + 1;

				// timeSpan is the total time across all of the member's answers in this game.
				int timeSpan = game.PddLogs.Where(item => item.User == user).Sum(item => item.Timespan).Value;
				// Running weighted average. For example, an average of 4 over 10 earlier questions
				// plus 35 over 5 new questions gives (40+35)/15 = 5. This line must run before
				// TotalCompetitionQuestions is increased below.
				statistic.AverageCompetitionsAnswerTime = (statistic.AverageCompetitionsAnswerTime * statistic.TotalCompetitionQuestions + timeSpan) / (statistic.TotalCompetitionQuestions + questionCount);
				statistic.AverageResponseTime = (statistic.AverageResponseTime * statistic.TotalQuestions + timeSpan) / (statistic.TotalQuestions + questionCount);

				// Points come from the game's competition results and are added to three totals:
				// competition points, rating and cash box.
				int points = GetUserPoints(game.Id, user.Id);
				statistic.TotalCompetitionsPoints = statistic.TotalCompetitionsPoints + points;
				statistic.Rating += points;
				// A null CashBox counts as 0 before the points are added.
				statistic.CashBox = (statistic.CashBox ?? 0) + points;
				statistic.TotalCompetitionQuestions += questionCount;
				// Counts only this game's correct answers by the member.
				statistic.TotalTrueCompetionAnswers += game.PddLogs.Where(item => item.User == user && (item.Result == true)).Count();
				statistic.TrueAnswersPercent = (statistic.TotalTrueAnswers * 100) / (statistic.TotalQuestions);

				LinqHelper.Context.SubmitChanges();
			}
		}

		/// <summary>
		/// Company version of UpdateStatictic, with the same order of updates, run once the
		/// company's answers cover every question.
		/// </summary>
		public static void UpdateStatictic(PddGame game, Company company)
		{
			int questionCount = game.Questions.Count;
			if (game.PddLogs.Where(item => item.Company != null && item.Company.Id == company.Id).Count() >= questionCount)
			{
				PddStatistic statistic = PddStatistic.GetByCompany(company);
				statistic.TotalCompetitions = statistic.TotalCompetitions + 1;

				int timeSpan = game.PddLogs.Where(item => item.Company == company).Sum(item => item.Timespan).Value;
				// Uses the weighted running average described for members; the old
				// TotalCompetitionQuestions is needed here before it is increased further down.
				statistic.AverageCompetitionsAnswerTime = (statistic.AverageCompetitionsAnswerTime * statistic.TotalCompetitionQuestions + timeSpan) / (statistic.TotalCompetitionQuestions + questionCount);
				statistic.AverageResponseTime = (statistic.AverageResponseTime * statistic.TotalQuestions + timeSpan) / (statistic.TotalQuestions + questionCount);

				// Points are taken from the company's place in the competition results.
				int points = GetCompanyPoints(game.Id, company.Id);
				statistic.TotalCompetitionsPoints = statistic.TotalCompetitionsPoints + points;
				statistic.Rating += points;
				statistic.CashBox = (statistic.CashBox ?? 0) + points;
				statistic.TotalCompetitionQuestions += questionCount;
				statistic.TotalTrueCompetionAnswers += game.PddLogs.Where(item => item.Company == company && (item.Result == true)).Count();
				// The percentage is computed from the overall TotalTrueAnswers and TotalQuestions
				// counters, which this method does not change.
				statistic.TrueAnswersPercent = (statistic.TotalTrueAnswers * 100) / (statistic.TotalQuestions);

				LinqHelper.Context.SubmitChanges();
			}
		}
	}
}
