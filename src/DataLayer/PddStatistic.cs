/*
 * Maps one row of the dbo.CONTENT_352 table to a LINQ to SQL entity that holds per-user or
 * per-company counters for questions, answers, points and answer times, plus a rating and a
 * CashBox balance. Each mapped setter acts only when the value really differs. It raises
 * PropertyChanging before writing and PropertyChanged after, and change tracking relies on this
 * pair. User and Company are foreign-key links kept in step with their _ID columns and with the
 * other side's PddStatistics collection. The static helpers all work through the shared
 * LinqHelper.Context: GetByUser and GetByCompany fetch a row or create and save one, and CashBack
 * and CashUp adjust CashBox and submit at once.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;

namespace DataLayer
{
	/// <summary>
	/// Rows of dbo.CONTENT_352 materialize as this type. The status, visibility, archive and audit
	/// columns sit beside the statistic columns, and the upper-case wrapper properties near the end
	/// expose some of the same columns in their raw column types.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_352")]
	public class PddStatistic : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This one shared instance, with an empty property name, is sent for every
		/// PropertyChanging event. Listeners therefore learn that the entity is about to change,
		/// but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;
		
		/// <summary>
		/// _User and _Company hold the raw foreign-key values. The User and Company association
		/// setters below write them, so the key and the EntityRef stay consistent when changed that
		/// way.
		/// </summary>
		private System.Nullable<int> _User;
		
		private System.Nullable<int> _Company;
		
		private System.Nullable<int> _Rating;
		
		private System.Nullable<int> _CashBox;
		
		private System.Nullable<int> _AverageResponseTime;
		
		private System.Nullable<int> _TrueAnswersPercent;
		
		private System.Nullable<int> _TotalCompetitionQuestions;
		
		private System.Nullable<int> _TotalTrueCompetionAnswers;
		
		private System.Nullable<int> _TotalCompetitions;
		
		private System.Nullable<int> _AverageCompetitionsAnswerTime;
		
		private System.Nullable<int> _TotalCompetitionsPoints;
		
		private System.Nullable<int> _TotalExamPoints;
		
		private System.Nullable<int> _TotalExamQuestions;
		
		private System.Nullable<int> _TotalTrueExamAnswers;
		
		private System.Nullable<int> _TotalExams;
		
		private System.Nullable<int> _AverageExamAnswerTime;
		
		private System.Nullable<int> _TotalTrainingQuestions;
		
		private System.Nullable<int> _TotalTrueTrainingAnswers;
		
		private System.Nullable<int> _TotalTrainingPoints;
		
		private System.Nullable<int> _AverageTrainingAnswerTime;
		
		/// <summary>
		/// default(EntityRef&lt;T&gt;) starts with no loaded or assigned value. The User and
		/// Company setters test for exactly that state.
		/// </summary>
		private EntityRef<Member> _User1;
		
		private EntityRef<Company> _Company1;
		
		private EntityRef<StatusType> _StatusType;
		
		public PddStatistic()
		{
			this._User1 = default(EntityRef<Member>);
			this._Company1 = default(EntityRef<Company>);
			this._StatusType = default(EntityRef<StatusType>);
			// OnCreated must run after the EntityRefs are reset because it assigns
			// _StatusType.Entity. If it ran earlier, the default assignment would overwrite that
			// value.
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert makes the identity value read back into Id after
		/// SubmitChanges inserts the row, so a new object has Id 0 until then. The column is
		/// Decimal(18,0), but the property is int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// The equality check skips both events when the same value is assigned again, so
				// nothing is reported as modified.
				if ((this._Id != value))
				{
					// Changing is raised before the field is written, so a listener such as the
					// DataContext tracker can capture the old state first.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="STATUS_TYPE_ID", Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL")]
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
					this.SendPropertyChanging();
					this._StatusTypeId = value;
					this.SendPropertyChanged("StatusTypeId");
				}
			}
		}
		
		/// <summary>
		/// Visible and Archive are bool here though stored as Decimal(18,0). The VISIBLE and
		/// ARCHIVE wrappers below convert between the two with 0 and 1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE", Storage="_Visible", DbType="Decimal(18,0) NOT NULL")]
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
					this.SendPropertyChanging();
					this._Visible = value;
					this.SendPropertyChanged("Visible");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE", Storage="_Archive", DbType="Decimal(18,0) NOT NULL")]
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
					this.SendPropertyChanging();
					this._Archive = value;
					this.SendPropertyChanged("Archive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED", Storage="_Created", DbType="DateTime NOT NULL")]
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
					this.SendPropertyChanging();
					this._Created = value;
					this.SendPropertyChanged("Created");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED", Storage="_Modified", DbType="DateTime NOT NULL")]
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
					this.SendPropertyChanging();
					this._Modified = value;
					this.SendPropertyChanged("Modified");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LAST_MODIFIED_BY", Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL")]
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
					this.SendPropertyChanging();
					this._LastModifiedBy = value;
					this.SendPropertyChanged("LastModifiedBy");
				}
			}
		}
		
		/// <summary>
		/// The bracketed name quotes a column whose name has non-ASCII letters and spaces. A null
		/// value means no member is linked, which is how rows made by GetByCompany stay.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Пользователь]", Storage="_User", DbType="Decimal(18,0)")]
		public System.Nullable<int> User_ID
		{
			get
			{
				return this._User;
			}
			set
			{
				if ((this._User != value))
				{
					this.SendPropertyChanging();
					this._User = value;
					this.SendPropertyChanged("User_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Компания]", Storage="_Company", DbType="Decimal(18,0)")]
		public System.Nullable<int> Company_ID
		{
			get
			{
				return this._Company;
			}
			set
			{
				if ((this._Company != value))
				{
					this.SendPropertyChanging();
					this._Company = value;
					this.SendPropertyChanged("Company_ID");
				}
			}
		}
		
		/// <summary>
		/// Every statistic column from here on is nullable. GetByUser and GetByCompany set all of
		/// them except CashBox to 0 on new rows, and TotalQuestions and TotalTrueAnswers depend on
		/// that when they read .Value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Рейтинг]", Storage="_Rating", DbType="Decimal(38,0)")]
		public System.Nullable<int> Rating
		{
			get
			{
				return this._Rating;
			}
			set
			{
				if ((this._Rating != value))
				{
					this.SendPropertyChanging();
					this._Rating = value;
					this.SendPropertyChanged("Rating");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Кошелек]", Storage="_CashBox", DbType="Decimal(38,0)")]
		public System.Nullable<int> CashBox
		{
			get
			{
				return this._CashBox;
			}
			set
			{
				if ((this._CashBox != value))
				{
					this.SendPropertyChanging();
					this._CashBox = value;
					this.SendPropertyChanged("CashBox");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Среднее время ответа]", Storage="_AverageResponseTime", DbType="Decimal(38,0)")]
		public System.Nullable<int> AverageResponseTime
		{
			get
			{
				return this._AverageResponseTime;
			}
			set
			{
				if ((this._AverageResponseTime != value))
				{
					this.SendPropertyChanging();
					this._AverageResponseTime = value;
					this.SendPropertyChanged("AverageResponseTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Процент правильных ответов]", Storage="_TrueAnswersPercent", DbType="Decimal(38,0)")]
		public System.Nullable<int> TrueAnswersPercent
		{
			get
			{
				return this._TrueAnswersPercent;
			}
			set
			{
				if ((this._TrueAnswersPercent != value))
				{
					this.SendPropertyChanging();
					this._TrueAnswersPercent = value;
					this.SendPropertyChanged("TrueAnswersPercent");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Количество вопросов соревнований]", Storage="_TotalCompetitionQuestions", DbType="Decimal(38,0)")]
		public System.Nullable<int> TotalCompetitionQuestions
		{
			get
			{
				return this._TotalCompetitionQuestions;
			}
			set
			{
				if ((this._TotalCompetitionQuestions != value))
				{
					this.SendPropertyChanging();
					this._TotalCompetitionQuestions = value;
					this.SendPropertyChanged("TotalCompetitionQuestions");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Количество правильных ответов соревнований]", Storage="_TotalTrueCompetionAnswers", DbType="Decimal(38,0)")]
		public System.Nullable<int> TotalTrueCompetionAnswers
		{
			get
			{
				return this._TotalTrueCompetionAnswers;
			}
			set
			{
				if ((this._TotalTrueCompetionAnswers != value))
				{
					this.SendPropertyChanging();
					this._TotalTrueCompetionAnswers = value;
					this.SendPropertyChanged("TotalTrueCompetionAnswers");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Количество соревнований]", Storage="_TotalCompetitions", DbType="Decimal(38,0)")]
		public System.Nullable<int> TotalCompetitions
		{
			get
			{
				return this._TotalCompetitions;
			}
			set
			{
				if ((this._TotalCompetitions != value))
				{
					this.SendPropertyChanging();
					this._TotalCompetitions = value;
					this.SendPropertyChanged("TotalCompetitions");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Время ответа на вопрос по соревнованиям]", Storage="_AverageCompetitionsAnswerTime", DbType="Decimal(38,0)")]
		public System.Nullable<int> AverageCompetitionsAnswerTime
		{
			get
			{
				return this._AverageCompetitionsAnswerTime;
			}
			set
			{
				if ((this._AverageCompetitionsAnswerTime != value))
				{
					this.SendPropertyChanging();
					this._AverageCompetitionsAnswerTime = value;
					this.SendPropertyChanged("AverageCompetitionsAnswerTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Сумма балов по соревнованиям]", Storage="_TotalCompetitionsPoints", DbType="Decimal(38,0)")]
		public System.Nullable<int> TotalCompetitionsPoints
		{
			get
			{
				return this._TotalCompetitionsPoints;
			}
			set
			{
				if ((this._TotalCompetitionsPoints != value))
				{
					this.SendPropertyChanging();
					this._TotalCompetitionsPoints = value;
					this.SendPropertyChanged("TotalCompetitionsPoints");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Сумма балов по экзаменам]", Storage="_TotalExamPoints", DbType="Decimal(38,0)")]
		public System.Nullable<int> TotalExamPoints
		{
			get
			{
				return this._TotalExamPoints;
			}
			set
			{
				if ((this._TotalExamPoints != value))
				{
					this.SendPropertyChanging();
					this._TotalExamPoints = value;
					this.SendPropertyChanged("TotalExamPoints");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Количество экзаменационых вопросов]", Storage="_TotalExamQuestions", DbType="Decimal(38,0)")]
		public System.Nullable<int> TotalExamQuestions
		{
			get
			{
				return this._TotalExamQuestions;
			}
			set
			{
				if ((this._TotalExamQuestions != value))
				{
					this.SendPropertyChanging();
					this._TotalExamQuestions = value;
					this.SendPropertyChanged("TotalExamQuestions");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Количество правильных ответов по экзаменам]", Storage="_TotalTrueExamAnswers", DbType="Decimal(38,0)")]
		public System.Nullable<int> TotalTrueExamAnswers
		{
			get
			{
				return this._TotalTrueExamAnswers;
			}
			set
			{
				if ((this._TotalTrueExamAnswers != value))
				{
					this.SendPropertyChanging();
					this._TotalTrueExamAnswers = value;
					this.SendPropertyChanged("TotalTrueExamAnswers");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Количество экзаменов]", Storage="_TotalExams", DbType="Decimal(38,0)")]
		public System.Nullable<int> TotalExams
		{
			get
			{
				return this._TotalExams;
			}
			set
			{
				if ((this._TotalExams != value))
				{
					this.SendPropertyChanging();
					this._TotalExams = value;
					this.SendPropertyChanged("TotalExams");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Время ответа на вопрос по экзаменам]", Storage="_AverageExamAnswerTime", DbType="Decimal(38,0)")]
		public System.Nullable<int> AverageExamAnswerTime
		{
			get
			{
				return this._AverageExamAnswerTime;
			}
			set
			{
				if ((this._AverageExamAnswerTime != value))
				{
					this.SendPropertyChanging();
					this._AverageExamAnswerTime = value;
					this.SendPropertyChanged("AverageExamAnswerTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Количество вопросов в тренировках]", Storage="_TotalTrainingQuestions", DbType="Decimal(38,0)")]
		public System.Nullable<int> TotalTrainingQuestions
		{
			get
			{
				return this._TotalTrainingQuestions;
			}
			set
			{
				if ((this._TotalTrainingQuestions != value))
				{
					this.SendPropertyChanging();
					this._TotalTrainingQuestions = value;
					this.SendPropertyChanged("TotalTrainingQuestions");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Количество правильных ответов в тренировках]", Storage="_TotalTrueTrainingAnswers", DbType="Decimal(38,0)")]
		public System.Nullable<int> TotalTrueTrainingAnswers
		{
			get
			{
				return this._TotalTrueTrainingAnswers;
			}
			set
			{
				if ((this._TotalTrueTrainingAnswers != value))
				{
					this.SendPropertyChanging();
					this._TotalTrueTrainingAnswers = value;
					this.SendPropertyChanged("TotalTrueTrainingAnswers");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Сумма балов по тренировкам]", Storage="_TotalTrainingPoints", DbType="Decimal(38,0)")]
		public System.Nullable<int> TotalTrainingPoints
		{
			get
			{
				return this._TotalTrainingPoints;
			}
			set
			{
				if ((this._TotalTrainingPoints != value))
				{
					this.SendPropertyChanging();
					this._TotalTrainingPoints = value;
					this.SendPropertyChanged("TotalTrainingPoints");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Время ответа на вопрос по тренировкам]", Storage="_AverageTrainingAnswerTime", DbType="Decimal(38,0)")]
		public System.Nullable<int> AverageTrainingAnswerTime
		{
			get
			{
				return this._AverageTrainingAnswerTime;
			}
			set
			{
				if ((this._AverageTrainingAnswerTime != value))
				{
					this.SendPropertyChanging();
					this._AverageTrainingAnswerTime = value;
					this.SendPropertyChanged("AverageTrainingAnswerTime");
				}
			}
		}
		
		/// <summary>
		/// User_ID on this side points at Member.Id. IsForeignKey marks this entity as the side
		/// that holds the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_PddStatistic", Storage="_User1", ThisKey="User_ID", OtherKey="Id", IsForeignKey=true)]
		public Member User
		{
			get
			{
				return this._User1.Entity;
			}
			set
			{
				Member previousValue = this._User1.Entity;
				// The HasLoadedOrAssignedValue test lets the first assignment through even when it
				// equals the current null reference, so the link and the key are set at least
				// once.
				if (((previousValue != value) 
							|| (this._User1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The row is detached from the old member's PddStatistics before being
					// attached to the new one, so it is never listed under two members.
					if ((previousValue != null))
					{
						this._User1.Entity = null;
						previousValue.PddStatistics.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.PddStatistics.Add(this);
						// The new member's Id is copied into the key so User_ID matches the link.
						// For example, assigning a member with Id 42 sets User_ID to 42, and
						// assigning null clears it.
						this._User = value.Id;
					}
					else
					{
						this._User = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_PddStatistic", Storage="_Company1", ThisKey="Company_ID", OtherKey="Id", IsForeignKey=true)]
		public Company Company
		{
			get
			{
				return this._Company1.Entity;
			}
			set
			{
				Company previousValue = this._Company1.Entity;
				// Follows the same pattern as User, with Company_ID as the key and
				// Company.PddStatistics as the collection on the other side.
				if (((previousValue != value) 
							|| (this._Company1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Company1.Entity = null;
						previousValue.PddStatistics.Remove(this);
					}
					this._Company1.Entity = value;
					if ((value != null))
					{
						value.PddStatistics.Add(this);
						this._Company = value.Id;
					}
					else
					{
						this._Company = default(Nullable<int>);
					}
					this.SendPropertyChanged("Company");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				// Unlike User and Company, this setter only swaps the reference. It does not write
				// StatusTypeId, does not touch any collection on StatusType, and has no
				// HasLoadedOrAssignedValue test.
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
		
		protected virtual void SendPropertyChanging()
		{
			// The null check means raising the event does nothing when there are no subscribers.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A fresh PropertyChangedEventArgs is built on each call and carries the property
				// name, unlike the shared changing args.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Aliases Id in the column's decimal type. Because it goes through Id, change events still
		/// fire.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID
		{
			get { return Id; }
			// The explicit cast drops any fraction, so 7.9 becomes 7, and it throws
			// OverflowException for values outside the int range.
			set { Id = (int)value; }
		}

		/// <summary>
		/// MODIFIED and CREATED pass straight through to Modified and Created, so each pair shares
		/// one field and one set of change events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
		public DateTime MODIFIED
		{
			get { return Modified; }
			set { Modified = value; }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
		public DateTime CREATED
		{
			get { return Created; }
			set { Created = value; }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
		public decimal ARCHIVE
		{
			// true reads as 1 and false as 0.
			get { return Archive ? 1 : 0; }
			// Only exactly 1 counts as true. 0, 2 and 0.5 all set Archive to false.
			set { Archive = value == 1; }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
		public decimal VISIBLE
		{
			get { return Visible ? 1 : 0; }
			// Same rule as ARCHIVE: only 1 makes Visible true.
			set { Visible = value == 1; }
		}

        private void OnLoaded()
        {
            
        }

		/// <summary>
		/// Sets defaults for every new instance: visible, not archived, with status
		/// WephSiteStatusId. The fields are written directly rather than through setters, so no
		/// change events fire during construction.
		/// </summary>
		private void OnCreated()
		{
			_Visible = true;
			_Archive = false;
			_StatusTypeId = Common.Consts.WephSiteStatusId;
			// Every construction queries StatusTypes through the shared context. Single throws
			// InvalidOperationException unless exactly one status has this id.
			_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
		}

		public static PddStatistic GetByUser(Member user)
		{
			// LINQ to SQL turns the entity comparison into a comparison on User_ID.
			// SingleOrDefault returns null when no row matches and throws when more than one row
			// links to the user.
			PddStatistic stat = LinqHelper.Context.PddStatistics.Where(item => item.User == user).SingleOrDefault();

			if (stat != null) return stat;

			// A missing row is created with zeroed counters. Assigning User through the
			// association also sets User_ID and adds the row to user.PddStatistics.
			stat = new PddStatistic
				       {
					       User = user,
					       Rating = 0,
					       TotalCompetitionQuestions = 0,
					       TotalCompetitions = 0,
					       TotalCompetitionsPoints = 0,
					       TotalExamPoints = 0,
					       TotalExamQuestions = 0,
					       TotalExams = 0,
					       TotalTrainingPoints = 0,
					       TotalTrainingQuestions = 0,
					       TotalTrueCompetionAnswers = 0,
					       TotalTrueExamAnswers = 0,
					       TotalTrueTrainingAnswers = 0,
					       TrueAnswersPercent = 0,
					       AverageCompetitionsAnswerTime = 0,
					       AverageExamAnswerTime = 0,
					       AverageResponseTime = 0,
					       AverageTrainingAnswerTime = 0
				       };

			LinqHelper.Context.PddStatistics.InsertOnSubmit(stat);
			// Submitting at once means the returned row already carries its database Id. The call
			// also saves any other changes pending in the shared context.
			LinqHelper.Context.SubmitChanges();
			
			return stat;
		}

		public static PddStatistic GetByCompany(Company company)
		{
			// Same fetch-or-create logic as GetByUser, keyed on Company_ID; the new row leaves
			// User_ID null.
			PddStatistic stat = LinqHelper.Context.PddStatistics.Where(item => item.Company == company).SingleOrDefault();

			if (stat != null) return stat;

			stat = new PddStatistic
			{
				Company = company,
				Rating = 0,
				TotalCompetitionQuestions = 0,
				TotalCompetitions = 0,
				TotalCompetitionsPoints = 0,
				TotalExamPoints = 0,
				TotalExamQuestions = 0,
				TotalExams = 0,
				TotalTrainingPoints = 0,
				TotalTrainingQuestions = 0,
				TotalTrueCompetionAnswers = 0,
				TotalTrueExamAnswers = 0,
				TotalTrueTrainingAnswers = 0,
				TrueAnswersPercent = 0,
				AverageCompetitionsAnswerTime = 0,
				AverageExamAnswerTime = 0,
				AverageResponseTime = 0,
				AverageTrainingAnswerTime = 0
			};

			LinqHelper.Context.PddStatistics.InsertOnSubmit(stat);
			// As in GetByUser, this save also flushes anything else pending in LinqHelper.Context.
			LinqHelper.Context.SubmitChanges();

			return stat;
		}

		public int TotalQuestions
		{
			// Sums the exam, training and competition counts, so 20 + 35 + 10 gives 65. .Value
			// throws InvalidOperationException if any of the three is null.
			get { return TotalExamQuestions.Value + TotalTrainingQuestions.Value + TotalCompetitionQuestions.Value; }
		}

		public int TotalTrueAnswers
		{
			// Same null rule as TotalQuestions, applied to the three correct-answer counters.
			get { return TotalTrueCompetionAnswers.Value + TotalTrueExamAnswers.Value + TotalTrueTrainingAnswers.Value; }
		}

		public static void CashBack(int memberId, int sum)
		{
			// memberId is matched against either User_ID or Company_ID, so one id is looked up as
			// either kind of owner. If both a user row and a company row carry it, SingleOrDefault
			// throws InvalidOperationException.
			var stat =
				LinqHelper.Context.PddStatistics.Where(t => t.User_ID == memberId || t.Company_ID == memberId).SingleOrDefault();
			// CashBox is never initialised by GetByUser or GetByCompany, so it starts as NULL and
			// is then treated as 0. If no row matches memberId, SingleOrDefault returns null and
			// this line throws NullReferenceException.
			stat.CashBox = (stat.CashBox ?? 0) + sum;
			// The change is saved right away. For example, a CashBox of 100 with sum 30 is stored
			// as 130.
			LinqHelper.Context.SubmitChanges();
		}

		public static void CashUp(int memberId, int sum)
		{
			// Uses the same lookup as CashBack, with the same owner matching and the same throw on
			// two matching rows.
			var stat =
				LinqHelper.Context.PddStatistics.Where(t => t.User_ID == memberId || t.Company_ID == memberId).SingleOrDefault();
			// Same null rule as CashBack: a NULL CashBox counts as 0, and a missing row throws
			// here.
			stat.CashBox = (stat.CashBox ?? 0) - sum;
			// No lower bound is checked before saving, so a CashBox of 20 with sum 50 is stored as
			// -30.
			LinqHelper.Context.SubmitChanges();
		}


	}
}
