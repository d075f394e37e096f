/*
 * Maps a game row of the CONTENT_348 table for LINQ to SQL and adds the competition logic built on
 * it. Scalar setters raise PropertyChanging and PropertyChanged so the data context can track
 * edits. The attach and detach callbacks keep each child's back reference in the four EntitySet
 * collections pointing at this game. Users, Questions and Companies wrap the link-row sets as
 * lazily built selectors that add or delete link rows and stamp Modified. GetNextQuestion, Log,
 * CheckResponse and GetcompetitionResults all go through the shared LinqHelper.Context: answers
 * are written as PddLog rows, which are later grouped per player to score and rank the game.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

namespace DataLayer
{
	/// <summary>
	/// Класс PddGame
	/// Таблица в БД "CONTENT_348"
	/// Ид: 348
	/// Псевдоним: PddGame
	/// </summary>
	[Table(Name="dbo.CONTENT_348")]
	public partial class PddGame : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is passed with every PropertyChanging event, so handlers always
		/// receive an empty property name and cannot tell which member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		private int _StatusTypeId;
		private bool _Visible;
		private bool _Archive;
		private System.DateTime _Created;
		private System.DateTime _Modified;
		private int _LastModifiedBy;
		private int? _GameType;
		private int? _GameStatus;
		private System.DateTime? _StartDate;
		private EntitySet<GameToUser> _GameToUsers;
		private EntitySet<GameToQuestion> _GameToQuestions;
		private EntitySet<GameToCompany> _GameToCompanies;
		private EntitySet<PddLog> _PddLogs;
		private EntityRef<StatusType> _StatusType;
		
		/// <summary>
		/// Each EntitySet is given this game's attach and detach callbacks so that adding or
		/// removing a child rewrites its back reference. OnCreated runs last, after the sets exist,
		/// and queries the database for the default status.
		/// </summary>
		public PddGame()
		{
			this._GameToUsers = new EntitySet<GameToUser>(new Action<GameToUser>(this.attach_GameToUsers), new Action<GameToUser>(this.detach_GameToUsers));
			this._GameToQuestions = new EntitySet<GameToQuestion>(new Action<GameToQuestion>(this.attach_GameToQuestions), new Action<GameToQuestion>(this.detach_GameToQuestions));
			this._GameToCompanies = new EntitySet<GameToCompany>(new Action<GameToCompany>(this.attach_GameToCompanies), new Action<GameToCompany>(this.detach_GameToCompanies));
			this._PddLogs = new EntitySet<PddLog>(new Action<PddLog>(this.attach_PddLogs), new Action<PddLog>(this.detach_PddLogs));
			this._StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}
		
		[Column(AutoSync=AutoSync.OnInsert, IsDbGenerated=true, IsPrimaryKey=true, DbType="Decimal(18,0) IDENTITY NOT NULL", Name="CONTENT_ITEM_ID", Storage="_Id")]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Every scalar column uses this setter pattern: nothing fires when the value is
				// unchanged. Otherwise the Changing hook and PropertyChanging come before the
				// field write, and PropertyChanged plus the Changed hook come after it.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[Column(DbType="Decimal(18,0) NOT NULL", Name="STATUS_TYPE_ID", Storage="_StatusTypeId")]
		public int StatusTypeId
		{
			get
			{
				return this._StatusTypeId;
			}
			set
			{
				if ((this._StatusTypeId != value))
				{
					this.OnStatusTypeIdChanging(value);
					this.SendPropertyChanging();
					this._StatusTypeId = value;
					this.SendPropertyChanged("StatusTypeId");
					this.OnStatusTypeIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is numeric but exposed as bool; the decimal VISIBLE property at the end of
		/// the class reads and writes the same column as 1 or 0.
		/// </summary>
		[Column(DbType="Decimal(18,0) NOT NULL", Name="VISIBLE", Storage="_Visible")]
		public bool Visible
		{
			get
			{
				return this._Visible;
			}
			set
			{
				if ((this._Visible != value))
				{
					this.OnVisibleChanging(value);
					this.SendPropertyChanging();
					this._Visible = value;
					this.SendPropertyChanged("Visible");
					this.OnVisibleChanged();
				}
			}
		}
		
		[Column(DbType="Decimal(18,0) NOT NULL", Name="ARCHIVE", Storage="_Archive")]
		public bool Archive
		{
			get
			{
				return this._Archive;
			}
			set
			{
				if ((this._Archive != value))
				{
					this.OnArchiveChanging(value);
					this.SendPropertyChanging();
					this._Archive = value;
					this.SendPropertyChanged("Archive");
					this.OnArchiveChanged();
				}
			}
		}
		
		[Column(DbType="DateTime NOT NULL", Name="CREATED", Storage="_Created")]
		public System.DateTime Created
		{
			get
			{
				return this._Created;
			}
			set
			{
				if ((this._Created != value))
				{
					this.OnCreatedChanging(value);
					this.SendPropertyChanging();
					this._Created = value;
					this.SendPropertyChanged("Created");
					this.OnCreatedChanged();
				}
			}
		}
		
		[Column(DbType="DateTime NOT NULL", Name="MODIFIED", Storage="_Modified")]
		public System.DateTime Modified
		{
			get
			{
				return this._Modified;
			}
			set
			{
				if ((this._Modified != value))
				{
					this.OnModifiedChanging(value);
					this.SendPropertyChanging();
					this._Modified = value;
					this.SendPropertyChanged("Modified");
					this.OnModifiedChanged();
				}
			}
		}
		
		[Column(DbType="Decimal(18,0) NOT NULL", Name="LAST_MODIFIED_BY", Storage="_LastModifiedBy")]
		public int LastModifiedBy
		{
			get
			{
				return this._LastModifiedBy;
			}
			set
			{
				if ((this._LastModifiedBy != value))
				{
					this.OnLastModifiedByChanging(value);
					this.SendPropertyChanging();
					this._LastModifiedBy = value;
					this.SendPropertyChanged("LastModifiedBy");
					this.OnLastModifiedByChanged();
				}
			}
		}
		
		/// <summary>
		/// The bracketed Name quotes a column name containing spaces; the value is nullable, so a
		/// game may have no type or status yet.
		/// </summary>
		[Column(DbType="Decimal(38,0)", Name="[Тип игры]", Storage="_GameType")]
		public int? GameType
		{
			get
			{
				return this._GameType;
			}
			set
			{
				if ((this._GameType != value))
				{
					this.OnGameTypeChanging(value);
					this.SendPropertyChanging();
					this._GameType = value;
					this.SendPropertyChanged("GameType");
					this.OnGameTypeChanged();
				}
			}
		}
		
		[Column(DbType="Decimal(38,0)", Name="[Статус игры]", Storage="_GameStatus")]
		public int? GameStatus
		{
			get
			{
				return this._GameStatus;
			}
			set
			{
				if ((this._GameStatus != value))
				{
					this.OnGameStatusChanging(value);
					this.SendPropertyChanging();
					this._GameStatus = value;
					this.SendPropertyChanged("GameStatus");
					this.OnGameStatusChanged();
				}
			}
		}
		
		/// <summary>
		/// The competition timing properties below are all computed from this value against
		/// DateTime.Now.
		/// </summary>
		[Column(DbType="DateTime", Name="[Время начала]", Storage="_StartDate")]
		public System.DateTime? StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this.OnStartDateChanging(value);
					this.SendPropertyChanging();
					this._StartDate = value;
					this.SendPropertyChanged("StartDate");
					this.OnStartDateChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter copies into the existing set with Assign rather than replacing the field, so
		/// the callbacks wired in the constructor stay in place.
		/// </summary>
		[Association(Name="PddGame_55", Storage="_GameToUsers", ThisKey="Id", OtherKey="PddGame_ID")]
		public EntitySet<GameToUser> GameToUsers
		{
			get
			{
				return this._GameToUsers;
			}
			set
			{
				this._GameToUsers.Assign(value);
			}
		}
		
		[Association(Name="PddGame_56", Storage="_GameToQuestions", ThisKey="Id", OtherKey="PddGame_ID")]
		public EntitySet<GameToQuestion> GameToQuestions
		{
			get
			{
				return this._GameToQuestions;
			}
			set
			{
				this._GameToQuestions.Assign(value);
			}
		}
		
		[Association(Name="PddGame_57", Storage="_GameToCompanies", ThisKey="Id", OtherKey="PddGame_ID")]
		public EntitySet<GameToCompany> GameToCompanies
		{
			get
			{
				return this._GameToCompanies;
			}
			set
			{
				this._GameToCompanies.Assign(value);
			}
		}
		
		[Association(Name="Game_PddLog", Storage="_PddLogs", ThisKey="Id", OtherKey="Game_ID")]
		public EntitySet<PddLog> PddLogs
		{
			get
			{
				return this._PddLogs;
			}
			set
			{
				this._PddLogs.Assign(value);
			}
		}
		
		/// <summary>
		/// Unlike the scalar setters it calls no Changing or Changed hook; it swaps the entity held
		/// by the EntityRef and raises the two notifications.
		/// </summary>
		[Association(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				if ((this._StatusType.Entity != value))
				{
					this.SendPropertyChanging();
					this._StatusType.Entity = value;
					this.SendPropertyChanged("StatusType");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each mutation; the null check means nothing is raised when no handler is
		/// subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The GameToUsers set calls this when a row is added. Raising PropertyChanging first marks
		/// this game as changing before the child's PddGame reference is pointed back at it; the
		/// detach callbacks clear that reference the same way.
		/// </summary>
		private void attach_GameToUsers(GameToUser entity)
		{
			this.SendPropertyChanging();
			entity.PddGame = this;
		}
		
		private void detach_GameToUsers(GameToUser entity)
		{
			this.SendPropertyChanging();
			entity.PddGame = null;
		}
		
		private void attach_GameToQuestions(GameToQuestion entity)
		{
			this.SendPropertyChanging();
			entity.PddGame = this;
		}
		
		private void detach_GameToQuestions(GameToQuestion entity)
		{
			this.SendPropertyChanging();
			entity.PddGame = null;
		}
		
		private void attach_GameToCompanies(GameToCompany entity)
		{
			this.SendPropertyChanging();
			entity.PddGame = this;
		}
		
		private void detach_GameToCompanies(GameToCompany entity)
		{
			this.SendPropertyChanging();
			entity.PddGame = null;
		}
		
		/// <summary>
		/// PddLog's back reference is named Game rather than PddGame, matching the Game_PddLog
		/// association.
		/// </summary>
		private void attach_PddLogs(PddLog entity)
		{
			this.SendPropertyChanging();
			entity.Game = this;
		}
		
		private void detach_PddLogs(PddLog entity)
		{
			this.SendPropertyChanging();
			entity.Game = null;
		}

		partial void OnValidate(ChangeAction action);
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
		partial void OnStatusTypeIdChanging(int value);
        partial void OnStatusTypeIdChanged();
		partial void OnVisibleChanging(bool value);
        partial void OnVisibleChanged();
		partial void OnArchiveChanging(bool value);
        partial void OnArchiveChanged();
		partial void OnCreatedChanging(System.DateTime value);
        partial void OnCreatedChanged();
		partial void OnModifiedChanging(System.DateTime value);
        partial void OnModifiedChanged();
		partial void OnLastModifiedByChanging(int value);
        partial void OnLastModifiedByChanged();
		partial void OnGameTypeChanging(int? value);
        partial void OnGameTypeChanged();
		partial void OnGameStatusChanging(int? value);
        partial void OnGameStatusChanged();
		partial void OnStartDateChanging(System.DateTime? value);
        partial void OnStartDateChanged();
		#region Доп. Свойства и методы для класса PddGame

		/// <summary>
		/// Sets Id through the property setter, so change notifications fire after OnCreated has
		/// already run in the chained constructor.
		/// </summary>
		public PddGame(int id) : this()
		{
		    this.Id = id;
		}

	    /// <summary>
	    /// True once StartDate plus the configured duration in minutes has passed; StartDate must
	    /// have a value. Example: a 10:00 start with Duration 30 counts as ended from 10:30
	    /// exactly, since the comparison is &lt;=.
	    /// </summary>
	    public bool IsEndedCompetition => StartDate.Value.AddMinutes(PddConfig.Competition.Duration) <= DateTime.Now;

	    /// <summary>
	    /// A null StartDate counts as not started; the comparison is strict, so a start time equal
	    /// to now is not yet started.
	    /// </summary>
	    public bool IsStartedCompetition => StartDate != null && StartDate.Value < DateTime.Now;

	    /// <summary>
	    /// Negative once the start time has passed; requires StartDate to have a value.
	    /// </summary>
	    public TimeSpan TimeToStartCompetition => StartDate.Value - DateTime.Now;

	    /// <summary>
		/// Результаты соревнования
		/// </summary>
	    public static List<CompetitionResult> GetcompetitionResults(int gameId)
	    {
	        // An unknown game id yields an empty list instead of an exception.
	        PddGame game = LinqHelper.Context.PddGames.Where(t => t.Id == gameId).SingleOrDefault();
	        if (game == null) return new List<CompetitionResult>();

	        // questionCount is the number of questions attached to the game and is the denominator
	        // for every percentage below.
	        int questionCount = game.QuestionsIDs.Length;
	        // place is the next rank to hand out; it grows only when a result qualifies in the
	        // loop below.
	        int place = 1;

	        //Юзеры или компании
	        List<CompetitionResult> users = (from l in LinqHelper.Context.PddLogs
	            .Where(l => l.Game_ID == gameId)
	            .GroupBy(g => new {User_ID = g.User_ID})
	                    where l.Key.User_ID != null
	                    select new
	                    {
	                        // Each group is one user's log rows for this game: Questions counts
	                        // answers, Mistakes counts Result false, and Time sums the Timespan
	                        // seconds. After ToList, a player with more than 2 mistakes or more
	                        // than 2 unanswered questions scores (answered - mistakes) /
	                        // questionCount * 100; anyone else gets 100. Example: 20 questions, 20
	                        // answered and 3 mistakes gives 17 / 20 * 100 = 85, while 19 answered
	                        // with 2 mistakes gives 100.
	                        User = l.FirstOrDefault().User,
	                        Questions = l.Select(t => t.Id).Count(),
	                        Mistakes = l.Count(a => a.Result == false),
	                        Time = l.Sum(t => t.Timespan)
	                    }).ToList().Select(t => new CompetitionResult(t.User, null, t.Mistakes > 2 || ((questionCount - t.Questions) > 2) ? ((t.Questions - t.Mistakes) / (double)questionCount) * 100 : 100d, t.Mistakes, t.Questions, t.Time.Value, 0)).ToList();

	        // Same grouping and scoring as for users, keyed on Company_ID; Log writes either a
	        // user id or a company id, so each row lands in one list only.
	        List<CompetitionResult> companies = (from l in LinqHelper.Context.PddLogs
	            .Where(l => l.Game_ID == gameId)
	            .GroupBy(g => new { Company_ID = g.Company_ID })
	                                          where l.Key.Company_ID != null
	                                          select new
	                                          {
	                                              Company = l.FirstOrDefault().Company,
	                                              Questions = l.Select(t => t.Id).Count(),
	                                              Mistakes = l.Count(a => a.Result == false),
	                                              Time = l.Sum(t => t.Timespan)
	                                          }).ToList().Select(t => new CompetitionResult(null, t.Company, t.Mistakes > 2 || ((questionCount - t.Questions) > 2) ? ((t.Questions - t.Mistakes) / (double)questionCount) * 100 : 100d, t.Mistakes, t.Questions, t.Time.Value, 0)).ToList();

	        List<CompetitionResult> results = new List<CompetitionResult>();
	        if (users!=null) results.AddRange(users);
	        if (companies != null) results.AddRange(companies);

	        // Enumerable sorting is stable, so the second ordering by WinnPercent descending keeps
	        // the earlier time order among equal percentages: on a tie, the faster total time
	        // ranks first.
	        results = results.OrderBy(t => t.Time).OrderByDescending(t => t.WinnPercent).ToList();

	        foreach (var competitionResult in results)
	        {
	            // Only results with fewer than MaxErrors mistakes and every question answered get
	            // consecutive places 1, 2, 3 in sorted order; all others get 0. Example: with
	            // MaxErrors 3 and 20 questions, the sorted list A (20 answered, 1 mistake), B (19
	            // answered), C (20 answered, 2 mistakes) gives A 1, B 0, C 2.
	            competitionResult.Place = (competitionResult.Mistakes < PddConfig.Competition.MaxErrors && competitionResult.Questions >= questionCount)
	                ? place++
	                : 0;
	        }

	        // Ids of those with at least one logged answer, used to find the members and companies
	        // assigned to the game who never answered.
	        IEnumerable<int> userIDs = users.Where(x => x.User != null).Select(x => x.User.Id);
	        IEnumerable<int> companyIDs = companies.Where(x => x.Company != null).Select(x => x.Company.Id);

	        // Assigned users with no log rows are appended after the ranked list with 0 percent,
	        // no answers, place 0, and the full competition time of Duration * 60 seconds.
	        List<CompetitionResult> absent = game.Users.Where(u=> userIDs == null || !userIDs.Contains(u.Id)).Select(t => new CompetitionResult(t, null, 0d, 0, 0, PddConfig.Competition.Duration * 60, 0)).ToList();
	        results.AddRange(absent);

            // Companies with no log rows are appended the same way.
            absent = game.Companies.Where(u => companyIDs == null || !companyIDs.Contains(u.Id)).Select(t => new CompetitionResult(null, t, 0d, 0, 0, PddConfig.Competition.Duration * 60, 0)).ToList();
	        results.AddRange(absent);

	        return results;
	    }

        /// <summary>
        /// Меняем статус игры
        /// </summary>
        public void UpdateStatus(Pdd.PddGameStatus status)
        {
            // Writes the enum's integer value into the nullable column and submits the shared
            // context at once, which also saves any other pending changes it tracks.
            GameStatus = (int)status;
            LinqHelper.Context.SubmitChanges();
        }

		public PddQuestion GetNextQuestion()
		{
		    PddQuestion returnValue = null;
            // Question ids already logged for this game by any player; the query is deferred and
            // runs again each time it is enumerated or counted below.
            IQueryable<int?> logs = LinqHelper.Context.PddLogs.Where(x => x.Game_ID == Id).Select(x => x.Question);

            Random randomizer = new Random();
            // Reloads the game by Id from the context and keeps only the questions not yet logged.
            IEnumerable<PddQuestion> questions = LinqHelper.Context.PddGames.Single<PddGame>(x => x.Id == this.Id).Questions.Where(x => logs == null || !logs.Contains(x.Id));
            // Random.Next excludes its upper bound, so with N remaining questions the index is 0
            // to N-1. When none remain, Next(0, 0) returns 0, the check below fails and null is
            // returned.
            int index = randomizer.Next(0, questions.Count());
            if (index < questions.Count())
            {
                // CurrentNumber is one past the logged count: after 4 logged answers the picked
                // question is number 5.
                returnValue = questions.ElementAt(index);
                //Если выбранный вопрос не пустой, сохраним текущий номер вопроса у игрока текущим номером вопроса игры
                if (returnValue != null)
                    returnValue.CurrentNumber = logs.Count() + 1;
            }
		    return returnValue;
		}

		/// <summary>
		/// Логирование ответа
		/// </summary>
		public void Log(int questionID, int responseID, int responseTimeSpan)
		{
			// Both identities are read first; a member takes precedence, so the company is used
			// only when no member is current.
			Company currentCompany = Company.CurrentCompany;

			Member currentStudent = Member.CurrentUser;

			// Throws ArgumentException when nobody is current, the game has not been saved (Id 0),
			// or no question is given.
			if ((currentStudent == null && currentCompany == null) || this.Id == 0 || questionID == 0)
			{
				throw new ArgumentException("Неверно передан параметр");
			}

			PddLog log = new PddLog();
			log.Question = questionID;
			log.Answer = responseID;
			// Correctness is stored with the row at write time, so the scoring in
			// GetcompetitionResults counts Result false as a mistake without re-checking answers.
			log.Result = CheckResponse(questionID, responseID);
			if (currentStudent != null) log.User_ID = currentStudent.Id;
			else log.Company_ID = currentCompany.Id;
			log.Timespan = responseTimeSpan;
			log.Game_ID = this.Id;

			// Inserted and submitted at once, so each answer is persisted as soon as it is logged.
			LinqHelper.Context.PddLogs.InsertOnSubmit(log);
			LinqHelper.Context.SubmitChanges();
		}

		public static bool CheckResponse(int questionID, int responseID)
		{
			// True when at least one link row pairs this question with this answer and the answer
			// is marked right; an answer not linked to the question counts as wrong.
			return LinqHelper.Context.PDDVoprosyPDDOtvetyArticles.Count(x => x.PddQuestion_ID == questionID && x.PddAnswer_ID == responseID && x.PddAnswer.IsRight == true) > 0;
		}
		#endregion

		private ListSelector<GameToUser, Member> _Users = null;
		public ListSelector<GameToUser, Member> Users
		{
			get
			{
				// Built once on first access from a binding list of the GameToUsers rows and then
				// cached; the selector is given a projection from each link row to its member plus
				// add and remove callbacks.
				if (_Users == null)
					this._Users = this.GameToUsers.GetNewBindingList().AsListSelector<GameToUser, Member>(
						od => od.Member, (ods, p) =>
						{
							// Add callback: does nothing if a link to this member already exists,
							// so duplicates are ignored; otherwise it stamps Modified and adds a
							// new link row for this game.
							var exist = ods.Where(od => od.Member_ID == p.Id);
							if (exist.Count() == 0)
							{
								Modified = System.DateTime.Now;
								ods.Add(new GameToUser { PddGame_ID = Id, Member = p });
							}

						}, 
						(ods, p) =>
						{
							// Remove callback: when a link exists, it stamps Modified, queues the
							// row for deletion in the context, calls SaveRemovingInstruction on it
							// and removes it from the list. Single throws if two link rows share
							// the member id.
							var exist = ods.Where(od => od.Member_ID == p.Id);
							if (exist.Count() > 0)
							{
								Modified = System.DateTime.Now;
								var removed = exist.Single();
								LinqHelper.Context.GameToUsers.DeleteOnSubmit(removed);
								removed.SaveRemovingInstruction();
								ods.Remove(removed);
							}
						}
					);
				return this._Users;
			}
		}
		public string[] UsersIDs
		{
			// Ids as strings; UsersString joins them with commas, giving for example 3,7,12.
			get { return Users.Select(n => n.Id.ToString()).ToArray(); }
		}
		public string UsersString
		{
			get { return String.Join(",", UsersIDs.ToArray()); }
		}
		private ListSelector<GameToQuestion, PddQuestion> _Questions = null;
		public ListSelector<GameToQuestion, PddQuestion> Questions
		{
			get
			{
				// Same lazy selector as Users, built over GameToQuestions rows; GetNextQuestion
				// and the result scoring both read this list.
				if (_Questions == null)
					this._Questions = this.GameToQuestions.GetNewBindingList().AsListSelector<GameToQuestion, PddQuestion>(
						od => od.PddQuestion, (ods, p) =>
						{
							var exist = ods.Where(od => od.PddQuestion_ID == p.Id);
							if (exist.Count() == 0)
							{
								Modified = System.DateTime.Now;
								ods.Add(new GameToQuestion { PddGame_ID = Id, PddQuestion = p });
							}

						}, 
						(ods, p) =>
						{
							var exist = ods.Where(od => od.PddQuestion_ID == p.Id);
							if (exist.Count() > 0)
							{
								Modified = System.DateTime.Now;
								var removed = exist.Single();
								LinqHelper.Context.GameToQuestions.DeleteOnSubmit(removed);
								removed.SaveRemovingInstruction();
								ods.Remove(removed);
							}
						}
					);
				return this._Questions;
			}
		}
		public string[] QuestionsIDs
		{
			get { return Questions.Select(n => n.Id.ToString()).ToArray(); }
		}
		public string QuestionsString
		{
			get { return String.Join(",", QuestionsIDs.ToArray()); }
		}
		private ListSelector<GameToCompany, Company> _Companies = null;
		public ListSelector<GameToCompany, Company> Companies
		{
			get
			{
				// Same lazy selector pattern, built over GameToCompanies rows.
				if (_Companies == null)
					this._Companies = this.GameToCompanies.GetNewBindingList().AsListSelector<GameToCompany, Company>(
						od => od.Company, (ods, p) =>
						{
							var exist = ods.Where(od => od.Company_ID == p.Id);
							if (exist.Count() == 0)
							{
								Modified = System.DateTime.Now;
								ods.Add(new GameToCompany { PddGame_ID = Id, Company = p });
							}

						}, 
						(ods, p) =>
						{
							var exist = ods.Where(od => od.Company_ID == p.Id);
							if (exist.Count() > 0)
							{
								Modified = System.DateTime.Now;
								var removed = exist.Single();
								LinqHelper.Context.GameToCompanies.DeleteOnSubmit(removed);
								removed.SaveRemovingInstruction();
								ods.Remove(removed);
							}
						}
					);
				return this._Companies;
			}
		}
		public string[] CompaniesIDs
		{
			get { return Companies.Select(n => n.Id.ToString()).ToArray(); }
		}
		public string CompaniesString
		{
			get { return String.Join(",", CompaniesIDs.ToArray()); }
		}

        /// <summary>
        /// One result row for either a user or a company; the other reference is null.
        /// </summary>
        public class CompetitionResult
        {
            public CompetitionResult(Member user, Company company, double winnPercent, int mistakes, int questions, int seconds, int place)
            {
                // Seconds are converted here, so callers pass raw seconds such as the summed
                // Timespan or Duration * 60.
                Time = TimeSpan.FromSeconds(seconds);
                User = user;
                Company = company;
                Mistakes = mistakes;
                Questions = questions;
                WinnPercent = winnPercent;
                Place = place;
            }
            public Member User { get; set; }
            public Company Company { get; set; }
            public double WinnPercent { get; set; }
            public int Mistakes { get; set; }
            public int Questions { get; set; }
            public TimeSpan Time { get; set; }
            public int Place { get; set; }
        }

        private void OnLoaded()
        {
        }

        private void OnCreated()
        {
            // Defaults are written to the fields directly, so no change events fire. The status
            // lookup runs on the shared context, and Single throws unless exactly one StatusTypes
            // row has that id, so creating a game needs a reachable database.
            _Visible = true;
            _Archive = false;
            _StatusTypeId = Common.Consts.WephSiteStatusId;
            _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
        }

        /// <summary>
        /// Decimal view of the identity column; the cast to int truncates any fraction.
        /// </summary>
        [Column(Name = "CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID { get { return Id; } set { Id = ((int)(value)); } }


        [Column(Name = "MODIFIED")]
        public System.DateTime MODIFIED { get { return Modified; } set { Modified = value; } }


        [Column(Name = "CREATED")]
        public System.DateTime CREATED { get { return Created; } set { Created = value; } }


        /// <summary>
        /// Writing 1 maps to true and any other value to false; reading gives 1 or 0.
        /// </summary>
        [Column(Name = "ARCHIVE")]
        public decimal ARCHIVE { get { return Archive ? 1 : 0; } set { Archive = (value == 1); } }


        [Column(Name = "VISIBLE")]
        public decimal VISIBLE { get { return Visible ? 1 : 0; } set { Visible = (value == 1); } }
    }
}
