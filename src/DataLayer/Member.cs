/*
 * Maps one user row of a content table for LINQ to SQL and adds the account logic built on it:
 * registration, login, activation, lookups, the brands a user selected, and avatar paths. Column
 * properties raise PropertyChanging before each write and PropertyChanged after it, so the shared
 * LinqHelper.Context can track edits. Association properties and the attach/detach callbacks keep
 * both sides of each relationship in step. Inserts are checked by business rules that run during
 * SubmitChanges, so registration can fail with a validation exception. Every static helper works
 * on the same shared context, and every construction, including rows the context reads back,
 * queries that context for the default status type.
 */
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using DataLayer.BusinessRules;
using Quantumart.QPublishing.Database;
using System.Web.UI;
using System.Collections.Generic;
using System.Web;
using DataLayer.EntitiesBusiness;
using SELBEVAN.Verticals.Infinity.Entities;

namespace DataLayer
{
    /// <summary>
    /// Пользователь
    /// </summary>
	[Table(Name = "dbo.CONTENT_290_LIVE")]

    public class Member : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is passed with every PropertyChanging event. SendPropertyChanging
		/// takes no property name, so listeners learn only that something on this member is about
		/// to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds the identity primary key. It stays 0 on a new object until an insert is submitted
		/// and the generated value is synced back.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// Holds the foreign key behind the StatusType association. OnCreated sets it to a site
		/// constant for every new instance.
		/// </summary>
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;

        private string _Login;
		
		private string _Name;
		
		private string _Email;
		
		private string _Avatar;
		
		/// <summary>
		/// Holds the raw key for the Город column. _City1 below holds the loaded City entity, and
		/// only the City property setter updates both.
		/// </summary>
		private System.Nullable<int> _City;
		
		private System.Nullable<int> _Type;
		
		private string _Password;
		
		private System.Nullable<bool> _Status;
		
		private string _ActivationKey;
		
		private System.Nullable<bool> _ActivationKeyConfirmed;
		
		private System.Nullable<System.DateTime> _ActivationKeyDate;
		
		private System.Nullable<int> _Sex;
		
		private System.Nullable<System.DateTime> _Birthday;
		
		private string _AboutUser;
		
		/// <summary>
		/// Each EntityRef starts as its default value, meaning nothing is loaded or assigned yet.
		/// The association setters test that state through HasLoadedOrAssignedValue.
		/// </summary>
		private EntityRef<City> _City1;
		
		private EntityRef<UserType> _Type1;
		
		private EntityRef<SexArticle> _Sex1;
		
		/// <summary>
		/// Each EntitySet is created in the constructor with attach and detach callbacks, so it is
		/// never null after construction.
		/// </summary>
		private EntitySet<UserToBrand> _UserToBrands;
		
		private EntitySet<UserCar> _UserCars;
		
		private EntitySet<Album> _Albums;
		
		private EntitySet<Rating> _Ratings;
		
		private EntitySet<Comment> _UserComments;
		
		private EntitySet<PDDOpinion> _UserPDDOpinion;
		
		private EntitySet<PddLog> _PddLogs;
		
		private EntitySet<PddStatistic> _PddStatistics;
		
		private EntitySet<GarageCar> _Garage;
		
		private EntityRef<StatusType> _StatusType;

        /// <summary>
        /// Builds the empty association holders, wires the child collections to their callbacks,
        /// and then applies defaults. The object and data context create entities through this
        /// constructor, so every path runs it.
        /// </summary>
        public Member()
		{
			this._City1 = default(EntityRef<City>);
			this._Type1 = default(EntityRef<UserType>);
			this._Sex1 = default(EntityRef<SexArticle>);
			// Adding a child to a set makes the set call the attach callback, which points the
			// child back at this member. Removing a child calls detach, which clears that
			// reference. Both sides of the relationship stay consistent without a second call.
			this._UserToBrands = new EntitySet<UserToBrand>(new Action<UserToBrand>(this.attach_UserToBrands), new Action<UserToBrand>(this.detach_UserToBrands));
			this._UserCars = new EntitySet<UserCar>(new Action<UserCar>(this.attach_UserCars), new Action<UserCar>(this.detach_UserCars));
			this._Albums = new EntitySet<Album>(new Action<Album>(this.attach_Albums), new Action<Album>(this.detach_Albums));
			this._Ratings = new EntitySet<Rating>(new Action<Rating>(this.attach_Ratings), new Action<Rating>(this.detach_Ratings));
			this._UserComments = new EntitySet<Comment>(new Action<Comment>(this.attach_UserComments), new Action<Comment>(this.detach_UserComments));
			this._UserPDDOpinion = new EntitySet<PDDOpinion>(new Action<PDDOpinion>(this.attach_UserPDDOpinion), new Action<PDDOpinion>(this.detach_UserPDDOpinion));
			this._PddLogs = new EntitySet<PddLog>(new Action<PddLog>(this.attach_PddLogs), new Action<PddLog>(this.detach_PddLogs));
            this._PddStatistics = new EntitySet<PddStatistic>(new Action<PddStatistic>(this.attach_PddStatistics), new Action<PddStatistic>(this.detach_PddStatistics));
            this._Garage = new EntitySet<GarageCar>(new Action<GarageCar>(this.attach_Garage), new Action<GarageCar>(this.detach_Garage));
			this._StatusType = default(EntityRef<StatusType>);
            // OnCreated runs last because it needs the fields above to be ready. It also queries
            // LinqHelper.Context, so a usable shared context must exist before any Member is
            // constructed.
            OnCreated();
        }
		
        #region Properties

		/// <summary>
		/// The column is an IDENTITY generated by the database. AutoSync.OnInsert copies the new
		/// value into _Id after SubmitChanges, and AddMember relies on this when it tests user.Id
		/// &gt; 0.
		/// </summary>
		[Column(Name="CONTENT_ITEM_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Every column setter follows the same pattern. It returns early when the value is
				// unchanged, so no events fire. Otherwise it raises PropertyChanging before the
				// write, so the change tracker can record the old state, and PropertyChanged with
				// the name afterwards.
				if ((this._Id != value))
				{
                    this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
        }

		[Column(Name="STATUS_TYPE_ID", Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL")]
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
		/// A Decimal column is mapped onto a bool here. The decimal VISIBLE property further down
		/// exposes the same column in its raw form and converts through this property.
		/// </summary>
		[Column(Name="VISIBLE", Storage="_Visible", DbType="Decimal(18,0) NOT NULL")]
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
		
		[Column(Name="ARCHIVE", Storage="_Archive", DbType="Decimal(18,0) NOT NULL")]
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
		
		[Column(Name="CREATED", Storage="_Created", DbType="DateTime NOT NULL")]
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
		
		[Column(Name="MODIFIED", Storage="_Modified", DbType="DateTime NOT NULL")]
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
		
		[Column(Name="LAST_MODIFIED_BY", Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL")]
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
		/// The mapped column is NVarChar(20), the same upper bound used by the insert rule that
		/// requires a login of 3 to 20 characters.
		/// </summary>
		[Column(Name="[Логин]", Storage="_Login", DbType="NVarChar(20)")]
		public string Login
		{
			get
			{
				return this._Login;
			}
			set
			{
				if ((this._Login != value))
				{
                    this.SendPropertyChanging();
					this._Login = value;
					this.SendPropertyChanged("Login");
				}
			}
		}
		
		[Column(Name="[Имя]", Storage="_Name", DbType="NVarChar(100)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
                    this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[Column(Name="[Email]", Storage="_Email", DbType="NVarChar(50)")]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
                    this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}
		
		[Column(Name="[Аватар]", Storage="_Avatar", DbType="NVarChar(255)")]
		public string Avatar
		{
			get
			{
				return this._Avatar;
			}
			set
			{
				if ((this._Avatar != value))
				{
                    this.SendPropertyChanging();
					this._Avatar = value;
					this.SendPropertyChanged("Avatar");
				}
			}
		}
		
		/// <summary>
		/// This setter writes only the key field and leaves _City1 alone. Assign through the City
		/// property to move the entity reference, the City's Members collection and the key
		/// together.
		/// </summary>
		[Column(Name="[Город]", Storage="_City", DbType="Decimal(18,0)")]
		public System.Nullable<int> City_ID
		{
			get
			{
				return this._City;
			}
			set
			{
				if ((this._City != value))
				{
                    this.SendPropertyChanging();
					this._City = value;
					this.SendPropertyChanged("City_ID");
                    
				}
			}
		}
		
		/// <summary>
		/// This value also drives MemberAccountType. 1717 or null reads as MemberType.Default, and
		/// any other value reads as Pro.
		/// </summary>
		[Column(Name="[Тип]", Storage="_Type", DbType="Decimal(18,0)")]
		public System.Nullable<int> Type_ID
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
                    this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type_ID");
				}
			}
		}
		
		[Column(Name="[Пароль]", Storage="_Password", DbType="NVarChar(255)")]
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				if ((this._Password != value))
				{
                    this.SendPropertyChanging();
					this._Password = value;
					this.SendPropertyChanged("Password");
				}
			}
		}
		
		/// <summary>
		/// A nullable bool stored in a Decimal column. Registration rules require it to be false on
		/// insert, ActivateAcount sets it to true, and Authenticate only matches rows where it
		/// converts to true.
		/// </summary>
		[Column(Name="[Статус]", Storage="_Status", DbType="Decimal(18,0)")]
		public System.Nullable<bool> Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
                    this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		/// <summary>
		/// The setter calls OnActivationKeyChanging before its own change events. Every new key
		/// therefore stamps ActivationKeyDate with the current time and resets
		/// ActivationKeyConfirmed to false, and each of those setters raises its own events.
		/// </summary>
		[Column(Name="[Ключ активации]", Storage="_ActivationKey", DbType="NVarChar(255)")]
		public string ActivationKey
		{
			get
			{
				return this._ActivationKey;
			}
			set
			{
				// Assigning the same key string again is ignored, so the generation date is not
				// refreshed in that case.
				if ((this._ActivationKey != value))
				{
                    this.OnActivationKeyChanging(value);
					this.SendPropertyChanging();
					this._ActivationKey = value;
					this.SendPropertyChanged("ActivationKey");
				}
			}
		}
		
		[Column(Name="[Ключ активации потвержден]", Storage="_ActivationKeyConfirmed", DbType="Decimal(18,0)")]
		public System.Nullable<bool> ActivationKeyConfirmed
		{
			get
			{
				return this._ActivationKeyConfirmed;
			}
			set
			{
				if ((this._ActivationKeyConfirmed != value))
				{
                    this.SendPropertyChanging();
					this._ActivationKeyConfirmed = value;
					this.SendPropertyChanged("ActivationKeyConfirmed");
				}
			}
		}
		
		[Column(Name="[Дата генерации ключа активации]", Storage="_ActivationKeyDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ActivationKeyDate
		{
			get
			{
				return this._ActivationKeyDate;
			}
			set
			{
				if ((this._ActivationKeyDate != value))
				{
                    this.SendPropertyChanging();
					this._ActivationKeyDate = value;
					this.SendPropertyChanged("ActivationKeyDate");
				}
			}
		}
		
		[Column(Name="[Пол]", Storage="_Sex", DbType="Decimal(18,0)")]
		public System.Nullable<int> Sex_ID
		{
			get
			{
				return this._Sex;
			}
			set
			{
				if ((this._Sex != value))
				{
                    this.SendPropertyChanging();
					this._Sex = value;
					this.SendPropertyChanged("Sex_ID");
				}
			}
		}
		
		[Column(Name="[Дата рождения]", Storage="_Birthday", DbType="DateTime")]
		public System.Nullable<System.DateTime> Birthday
		{
			get
			{
				return this._Birthday;
			}
			set
			{
				if ((this._Birthday != value))
				{
                    this.SendPropertyChanging();
					this._Birthday = value;
					this.SendPropertyChanged("Birthday");
				}
			}
		}
		
		[Column(Name="[О пользователе]", Storage="_AboutUser", DbType="NVarChar(255)")]
		public string AboutUser
		{
			get
			{
				return this._AboutUser;
			}
			set
			{
				if ((this._AboutUser != value))
				{
                    this.SendPropertyChanging();
					this._AboutUser = value;
					this.SendPropertyChanged("AboutUser");
				}
			}
		}
		
		/// <summary>
		/// Foreign-key association for City_ID. Its setter keeps the key, the entity reference and
		/// City.Members in agreement.
		/// </summary>
		[Association(Name="City_Member", Storage="_City1", ThisKey="City_ID", OtherKey="Id", IsForeignKey=true)]
		public City City
		{
			get
			{
				return this._City1.Entity;
			}
			set
			{
				// Worked example: a member linked to city A is assigned city B. The member is
				// removed from A.Members and added to B.Members, and _City becomes B.Id. The
				// HasLoadedOrAssignedValue test lets the first assignment through even when the
				// value equals the unloaded default.
				City previousValue = this._City1.Entity;
				if (((previousValue != value) 
							|| (this._City1.HasLoadedOrAssignedValue == false)))
				{
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove runs. If removal leads back into
						// this setter with null, previousValue is already null and the reference
						// counts as assigned, so that call does nothing instead of recursing.
						this._City1.Entity = null;
						previousValue.Members.Remove(this);
					}
					this._City1.Entity = value;
					if ((value != null))
					{
						// The reference is set before Add runs. If adding leads back into this
						// setter with the same city, previousValue equals value and nothing
						// repeats.
						value.Members.Add(this);
						this._City = value.Id;
					}
					else
					{
						// Clearing the association also clears the raw key, so City_ID becomes
						// null rather than keeping the old id.
						this._City = default(Nullable<int>);
					}
					this.SendPropertyChanged("City");
                    
				}
			}
		}
		
		/// <summary>
		/// Same detach, assign, attach and key-copy sequence as City, applied to Type_ID and
		/// UserType.Members.
		/// </summary>
		[Association(Name="Type_Member", Storage="_Type1", ThisKey="Type_ID", OtherKey="Id", IsForeignKey=true)]
		public UserType Type
		{
			get
			{
				return this._Type1.Entity;
			}
			set
			{
				UserType previousValue = this._Type1.Entity;
				if (((previousValue != value) 
							|| (this._Type1.HasLoadedOrAssignedValue == false)))
				{
                    
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Type1.Entity = null;
						previousValue.Members.Remove(this);
					}
					this._Type1.Entity = value;
					if ((value != null))
					{
						value.Members.Add(this);
						this._Type = value.Id;
					}
					else
					{
						this._Type = default(Nullable<int>);
					}
					this.SendPropertyChanged("Type");
				}
			}
		}
		
		/// <summary>
		/// Same sequence again for the Пол column, keeping Sex_ID and SexArticle.Members in step.
		/// </summary>
		[Association(Name="Sex_Member", Storage="_Sex1", ThisKey="Sex_ID", OtherKey="Id", IsForeignKey=true)]
		public SexArticle Sex
		{
			get
			{
				return this._Sex1.Entity;
			}
			set
			{
				SexArticle previousValue = this._Sex1.Entity;
				if (((previousValue != value) 
							|| (this._Sex1.HasLoadedOrAssignedValue == false)))
				{
                    
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Sex1.Entity = null;
						previousValue.Members.Remove(this);
					}
					this._Sex1.Entity = value;
					if ((value != null))
					{
						value.Members.Add(this);
						this._Sex = value.Id;
					}
					else
					{
						this._Sex = default(Nullable<int>);
					}
					this.SendPropertyChanged("Sex");
				}
			}
        }
		
		/// <summary>
		/// One-to-many from this member's Id to each child's foreign key column. The setter calls
		/// EntitySet.Assign, which replaces the set's contents, so the attach and detach callbacks
		/// fire for the items added and removed.
		/// </summary>
		[Association(Name="Member_11", Storage="_UserToBrands", ThisKey="Id", OtherKey="Member_ID")]
		public EntitySet<UserToBrand> UserToBrands
		{
			get
			{
				return this._UserToBrands;
			}
			set
			{
				this._UserToBrands.Assign(value);
			}
		}
		
		/// <summary>
		/// Same pattern as UserToBrands. Each UserCar is linked to this member through its User_ID
		/// column.
		/// </summary>
		[Association(Name="User_UserCar", Storage="_UserCars", ThisKey="Id", OtherKey="User_ID")]
		public EntitySet<UserCar> UserCars
		{
			get
			{
				return this._UserCars;
			}
			set
			{
				this._UserCars.Assign(value);
			}
		}
		
		[Association(Name="User_Album", Storage="_Albums", ThisKey="Id", OtherKey="User_ID")]
		public EntitySet<Album> Albums
		{
			get
			{
				return this._Albums;
			}
			set
			{
				this._Albums.Assign(value);
			}
		}
		
		/// <summary>
		/// The child's key column here is Users_ID, and attach_Ratings sets the Rating's Users
		/// property.
		/// </summary>
		[Association(Name="Users_Rating", Storage="_Ratings", ThisKey="Id", OtherKey="Users_ID")]
		public EntitySet<Rating> Ratings
		{
			get
			{
				return this._Ratings;
			}
			set
			{
				this._Ratings.Assign(value);
			}
		}
		
		[Association(Name="User_Comment", Storage="_UserComments", ThisKey="Id", OtherKey="User_ID")]
		public EntitySet<Comment> UserComments
		{
			get
			{
				return this._UserComments;
			}
			set
			{
				this._UserComments.Assign(value);
			}
		}

		[Association(Name="User_PDDOpinion", Storage="_UserPDDOpinion", ThisKey="Id", OtherKey="User_ID")]
		public EntitySet<PDDOpinion> UserPDDOpinion
		{
			get
			{
				return this._UserPDDOpinion;
			}
			set
			{
				this._UserPDDOpinion.Assign(value);
			}
		}
		
		[Association(Name="User_PddLog", Storage="_PddLogs", ThisKey="Id", OtherKey="User_ID")]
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
		
		[Association(Name="User_PddStatistic", Storage="_PddStatistics", ThisKey="Id", OtherKey="User_ID")]
		public EntitySet<PddStatistic> PddStatistics
		{
			get
			{
				return this._PddStatistics;
			}
			set
			{
				this._PddStatistics.Assign(value);
			}
		}
		
		/// <summary>
		/// Cars in the user's garage, linked by User_ID, kept in step by attach_Garage and
		/// detach_Garage.
		/// </summary>
		[Association(Name="User_GarageCar", Storage="_Garage", ThisKey="Id", OtherKey="User_ID")]
		public EntitySet<GarageCar> Garage
		{
			get
			{
				return this._Garage;
			}
			set
			{
				this._Garage.Assign(value);
			}
		}
		
		/// <summary>
		/// This setter only swaps the entity reference and raises events. It does not copy the
		/// entity's Id into StatusTypeId, so the key and the entity are set together only in
		/// OnCreated.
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
        #endregion

        #region PropertyChangeNotification
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised before any tracked change. It sends the shared empty-name args and does nothing
        /// when there are no subscribers.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Creates new args carrying the property name for each notification. It does nothing when
		/// there are no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
        #endregion

        #region AttachEntitySet
        /// <summary>
        /// Called by _UserToBrands whenever a link is added. It marks this member as changing, then
        /// sets the link's Member, and that link's own setter is expected to copy the key. The
        /// detach callback below does the reverse with null.
        /// </summary>
        private void attach_UserToBrands(UserToBrand entity)
		{
			this.SendPropertyChanging();
			entity.Member = this;
		}
		
		private void detach_UserToBrands(UserToBrand entity)
		{
			this.SendPropertyChanging();
			entity.Member = null;
		}
		
		/// <summary>
		/// The remaining callbacks repeat the pattern for each child type. The child's
		/// back-reference property is User for most types and Users for Rating.
		/// </summary>
		private void attach_UserCars(UserCar entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_UserCars(UserCar entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_Albums(Album entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Albums(Album entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_Ratings(Rating entity)
		{
			this.SendPropertyChanging();
			entity.Users = this;
		}
		
		private void detach_Ratings(Rating entity)
		{
			this.SendPropertyChanging();
			entity.Users = null;
		}
		
		private void attach_UserComments(Comment entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_UserComments(Comment entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}

        private void attach_UserPDDOpinion(PDDOpinion entity)
        {
            this.SendPropertyChanging();
            entity.User = this;
        }

        private void detach_UserPDDOpinion(PDDOpinion entity)
        {
            this.SendPropertyChanging();
            entity.User = null;
        }
		
		private void attach_PddLogs(PddLog entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_PddLogs(PddLog entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_PddStatistics(PddStatistic entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_PddStatistics(PddStatistic entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		
		private void attach_Garage(GarageCar entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		
		private void detach_Garage(GarageCar entity)
		{
			this.SendPropertyChanging();
			entity.User = null;

        }
        #endregion

        #region Новая реализация

        // Тарифный план
        public MemberType MemberAccountType
        {
            get
            {
                // Worked example: a Type_ID of 1717 or null gives Default, and a Type_ID of 5
                // gives Pro. The setter casts the enum to int and writes it straight into Type_ID,
                // so the enum's numeric values are stored as type ids.
                return (Type_ID == 1717 || Type_ID == null) ? MemberType.Default : MemberType.Pro;
            }
            set
            {
                Type_ID = (int)value;
            }
        }

        // Передача бизнес-правил через конструктор
        public Member(params BusinessRule[] validators)
            : this()
        {
            // Runs after the parameterless constructor, so the defaults and status type are
            // already set when each supplied rule is registered through AddRule.
            foreach (BusinessRule br in validators)
                AddRule(br);
        }

        // Данные для осуществления логики при отправки инструкции по валидации
        #region OnValidate

        // Данные полномочия
        public bool ActivationOfNewUserExpired
        {
            // True only for a saved member (Id > 0) whose key is explicitly unconfirmed (null does
            // not match false), whose key is older than the configured activation period in hours,
            // and whose key date is no more than two minutes before Created.
            get
            {
                // Worked example with a 24-hour period: the key is dated day 1 at 10:00, the row
                // was created at 10:00, and it is now day 2 at 11:00. Day 2 at 10:00 is earlier
                // than now, and 10:02 is later than Created, so the result is true.
                if (this.Id > 0 && this.ActivationKeyConfirmed == false)
                    if (ActivationKeyDate.Value.AddHours(SiteConfiguration.Authorization.ActivationPeriod) < System.DateTime.Now)
                        return (ActivationKeyDate.Value.AddMinutes(2) > Created) ? true : false;
                // Any failed condition falls through to false, including an account that is
                // already confirmed.
                return false;
            }
        }
        
        // Действия осуществляющие при изменении данных о ключе активации 
        private void OnActivationKeyChanging(string value)
		{
			//Устанавливается время и дата генерации ключа активации
            this.ActivationKeyDate = DateTime.Now;

            //Указывается что ключ активации не был подтвержден
            this.ActivationKeyConfirmed = false;
		}

        // Действия для осуществления логики при отправки инструкции по валидации
        private void OnValidate(System.Data.Linq.ChangeAction action)
        {
            //Поведение в случае вставки новой записи
            if (action == System.Data.Linq.ChangeAction.Insert)
            {
                //Логин обязателен к заполнению
                AddRule(new ValidateRequired("Login"));
                //Логин должен быть в пределах от 3 до 20 символов
                AddRule(new ValidateLength("Login", 3, 20));
                //Email обязателен к задполнению
                AddRule(new ValidateRequired("Email"));
                //Email должен быть корректного формата
                AddRule(new ValidateEmail("Email"));
                //Пароль обязателен к заполнению
                AddRule(new ValidateRequired("Password"));
                //Город обязателен к заполнению
                AddRule(new ValidateRequired("City_ID"));
                //Ключ активации обязателен к заполнению
                AddRule(new ValidateRequired("ActivationKey"));

                //Запрещена регистрации с неподтвержденными данными
                AddRule(new ValidateBoolean("Status", false));

                //Проверка на уникальность значений в определенных полях
                AddRule(new BusinessRules.ValidateUnique("Login"));

                //Если не все правила выполнены нужно вернуть сообщение об ошибке
                if (!Validate())
                    throw new ValidationInsertException(ValidationErrorsMessage);
            }
        }

        #endregion

        /// <summary>
        /// Регистрация пользователя
        /// </summary>
        public static byte AddMember(Member user)
        {
            // The new user is queued on the shared context. SubmitChanges then writes every
            // pending change in that context, not only this insert.
            LinqHelper.Context.Members.InsertOnSubmit(user);
            // During submit the insert rules are checked, and a failure throws
            // ValidationInsertException out of this method. On success the identity value is
            // synced into user.Id, which enables the Id check that follows.
            LinqHelper.Context.SubmitChanges();

            // Добавление информации для ПДД
            if (user.Id > 0)
                PddStatistic.GetByUser(user);

            // Always returns 1 when no exception occurs. A failure reaches the caller only as an
            // exception.
            return 1;
        }

        /// <summary>
        /// Обновление данных о пользователе
        /// </summary>
        public static byte UpdateMember(Member member)
        {
            // The member argument is not read. This submits whatever the shared context is
            // tracking, which includes the member's edits only if it was loaded from that same
            // context.
            LinqHelper.Context.SubmitChanges();
            return 1;
        }

        /// <summary>
        /// Получение пользователя из контекста данных
        /// </summary>
        /// <param name="login">Логин пользователя</param>
        /// <returns>Пользователь</returns>
        public static Member GetMemberByLogin(string login)
        {
            // Проверка содержания строки
            if (!String.IsNullOrEmpty(login))
                return LinqHelper.Context.Members.SingleOrDefault(x => x.Login.ToLower() == login.ToLower());
            // A null or empty login returns null without querying. Otherwise the comparison
            // lowercases both sides, and SingleOrDefault throws if two rows match.
            return null;
        }

        /// <summary>
        /// Получение пользователя из контекста данных
        /// </summary>
        /// <param name="id">Идентификатор пользователя</param>
        /// <returns>Пользователь</returns>
        public static Member GetMemberByID(int id)
        {
            // This lookup goes through the ForFrontEnd extension before matching on Id, whereas
            // GetLoginByID and IsExist query Members directly.
            return LinqHelper.Context.Members.ForFrontEnd().SingleOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Получение пользователя из контекста данных
        /// </summary>
        /// <param name="album_id">id альбома</param>
        /// <returns>Пользователь</returns>
        public static Member GetMemberByAlbum(string album_id)
        {
            // A null or empty album id returns null straight away. Otherwise the album is looked
            // up by its numeric id and its User association is returned.
            if (!String.IsNullOrEmpty(album_id))
            {
                Album album = LinqHelper.Context.Albums.SingleOrDefault(a => a.Id == Convert.ToInt32(album_id));
                if (album != null)
                {
                    return album.User;
                }
            }
            return null;
        }

        /// <summary>
        /// Получение логина пользователя по его id
        /// </summary>
        /// <param name="id">Идентификатор пользователя</param>
        /// <returns>имя пользователя</returns>
        public static string GetLoginByID(int id)
        {
            // The null-conditional yields null when no member has this id, instead of throwing.
            return LinqHelper.Context.Members.SingleOrDefault(x => x.Id == id)?.Login;
        }

        /// <summary>
        /// Аутентификация пользователя
        /// </summary>
        /// <param name="login">Имя пользователя</param>
        /// <param name="password">Пароль</param>
        /// <returns>Объект пользователь сайта</returns>
        public static Member Authenticate(string login, string password)
        {
            // The login argument may match either Login or Email, without regard to case. The
            // password must match exactly, and Status must convert to true. A freshly registered
            // member, inserted with Status false, cannot authenticate until ActivateAcount has
            // run.
            return LinqHelper.Context.Members.SingleOrDefault(
                x => (x.Login.ToLower() == login.ToLower() || x.Email.ToLower() == login.ToLower()) &&
                    x.Password == password && Convert.ToBoolean(x.Status) == true);
        }

        /// <summary>
        /// Активация аккаунта
        /// </summary>
        /// <param name="login">Логин пользователя</param>
        /// <param name="activationKey">Ключ активации</param>            
        public static void ActivateAcount(string login, string activationKey)
        {
            // Matches the login without regard to case and the activation key exactly. An unknown
            // login or a wrong key leaves user null, and the method then returns without doing
            // anything.
            Member user = LinqHelper.Context.Members.SingleOrDefault(x => x.Login.ToLower() == login.ToLower() &&
                x.ActivationKey == activationKey);

            // проверка на срок действия активации
            if (user != null && user.ActivationOfNewUserExpired)
                throw new Exception("Период активации истек");

            // Reached only when the activation period has not expired, since an expired member
            // causes an exception before this line.
            if (user != null)
            {
                // Setting Status to true is what later lets Authenticate match this account.
                user.Status = true;
                user.ActivationKeyConfirmed = true;

                // This saves the activation together with any other pending changes in the shared
                // context.
                LinqHelper.Context.SubmitChanges();
            }
        }

        /// <summary>
        /// Получение текущего пользователя
        /// </summary>
        public static Member CurrentUser
        {
            get
            {
                // Reads HttpContext.Current, so it only works inside a web request. The identity
                // name is treated as a login and resolved through GetMemberByLogin, which is a new
                // query on every access.
                if (HttpContext.Current.User.Identity != null && !string.IsNullOrEmpty(HttpContext.Current.User.Identity.Name))
                    return GetMemberByLogin(HttpContext.Current.User.Identity.Name);
                return null;
            }
        }

        /// <summary>
        /// Есть ли такой пользователь с таким идентификатором
        /// </summary>
        /// <param name="id">Id пользователя</param>            
        public static bool IsExist(int id)
        {            
            // Asks only whether a matching row exists, without loading the member.
            return LinqHelper.Context.Members.Any(x => x.Id == id);
        }

        /// <summary>
        /// Caches the brand selector per instance. It is built lazily on first access to CarBrands.
        /// </summary>
        private ListSelector<UserToBrand, CarBrand> _CarBrands = null;

        /// <summary>
        /// Presents the member's UserToBrand links as the list of CarBrand items they point to. The
        /// two lambdas below decide what happens when a brand is added to or removed from that
        /// list.
        /// </summary>
        public ListSelector<UserToBrand, CarBrand> CarBrands
        {
            get
            {
                // Built once from a binding list over UserToBrands. Later reads return the same
                // selector, so changes made through it stay visible.
                if (_CarBrands == null)
                    _CarBrands = UserToBrands.GetNewBindingList().AsListSelector<UserToBrand, CarBrand>(i => i.CarBrand,
                    (ods, p) =>
                    {
                        // Add callback: looks for an existing link to the brand being added, so
                        // duplicates are ignored.
                        var od = from o in ods
                                 where o.CarBrand_ID == p.Id
                                 select o;
                        // Worked example: if the links cover brand 3, adding 3 changes nothing.
                        // Adding 5 creates a UserToBrand with Member_ID set to this Id and stamps
                        // Modified.
                        if (od.Count() == 0)
                        {
                            // Touching Modified changes the member row itself, so a later submit
                            // also updates the member, not only the link table.
                            Modified = DateTime.Now;

                            ods.Add(new UserToBrand(){Member_ID = Id, CarBrand = p});
                        }
                    },
                    (ods, p) =>
                    {
                        // Remove callback: finds the link for the brand being removed. Removing a
                        // brand that has no link does nothing.
                        var od = from o in ods
                                 where o.CarBrand_ID == p.Id
                                 select o;
                        if (od.Count() > 0)
                        {
                            Modified = DateTime.Now;

                            // Single throws if more than one link exists for the brand. The add
                            // callback never creates a second one.
                            var orderDetail = od.Single();
                            // The link is scheduled for deletion in the shared context and also
                            // dropped from the bound list. Both steps are needed so that the
                            // database and the in-memory selection agree after the next
                            // SubmitChanges.
                            LinqHelper.Context.UserToBrands.DeleteOnSubmit(orderDetail);
                            orderDetail.SaveRemovingInstruction();
                            ods.Remove(orderDetail);
                        }
                    });
                return this._CarBrands;
            }
        }

        public string[] CarBrandsIDs
        {
            get
            {
                // Projects the selected brands to their Id values as strings, in list order.
                return CarBrands.Select(n => n.Id.ToString()).ToArray();
            }
        }

        public string CarBrandsString
        {
            get
            {
                // Worked example: brands 3 and 5 give "3,5". With no brands the result is an empty
                // string.
                return string.Join(",", CarBrandsIDs.ToArray());
            }
        }

        
        #endregion

        #region Инициализация полей

        /// <summary>
        /// Has no body, so nothing extra happens when this method runs.
        /// </summary>
        private void OnLoaded()
        {

        }

        /// <summary>
        /// Applies defaults for every new instance: visible, not archived, and the site's status
        /// type. Fields are written directly, so no change events fire. The Single call throws if
        /// no status type with that id exists.
        /// </summary>
        private void OnCreated()
        {
            _Visible = true;
            _Archive = false;
            _StatusTypeId = Common.Consts.WephSiteStatusId;
            // Sets both the key (on the previous line) and the entity here. The StatusType
            // property setter would change only the entity.
            _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId); 
        }
        #endregion

        #region Cвойства с несоответствующими именами
        /// <summary>
        /// Maps the same column again under its raw name and type. Every accessor here delegates to
        /// the typed property, so storage and change events are shared.
        /// </summary>
        [Column(Name = "CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID
        {
            get { return Id; }
            // The explicit decimal-to-int cast drops any fraction and throws OverflowException for
            // values outside the int range.
            set { Id = (int)value; }
        }

        [Column(Name = "MODIFIED")]
        public DateTime MODIFIED
        {
            get { return Modified; }
            set { Modified = value; }
        }

        [Column(Name = "CREATED")]
        public DateTime CREATED
        {
            get { return Created; }
            set { Created = value; }
        }

        [Column(Name = "ARCHIVE")]
        public decimal ARCHIVE
        {
            get { return Convert.ToDecimal(Archive); }
            // Only exactly 1 becomes true. For example, 0, 2 or 0.5 all become false, and the
            // getter returns 1 or 0.
            set { Archive = (value == 1) ? true : false; }
        }

        [Column(Name = "VISIBLE")]
        public decimal VISIBLE
        {
            get { return Convert.ToDecimal(Visible); }
            // Same conversion as ARCHIVE: 1 means visible and any other value means hidden.
            set { Visible = (value == 1) ? true : false; }
        }
        #endregion

        #region Работа с аватаром

        private string _AvatarUrl;
        public string AvatarUrl
        {
            get
            {                
                // Returns an empty string when no avatar file name is stored, and nothing is
                // cached in that case.
                if (string.IsNullOrEmpty(Avatar))
                    return string.Empty;
                if (_AvatarUrl == null)
                    _AvatarUrl = string.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1124), Avatar);
                return _AvatarUrl;
            }
        }

        private string _AvatarUploadPath;
        public string AvatarUploadPath
        {
            get
            {
                // The upload directory for the same attribute id is fetched through the context
                // connection once per instance. It does not depend on Avatar.
                if (_AvatarUploadPath == null)
                    _AvatarUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1124);
                return _AvatarUploadPath;
            }
        }
        #endregion
    }
}
