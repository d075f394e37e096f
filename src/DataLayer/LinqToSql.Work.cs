/*
 * Maps two content tables to LINQ to SQL entity classes, TOWorkType and TOWorkDetail, linked
 * one-to-many through the detail's WorkType_ID foreign key; the detail also refers to a
 * TORoutineWork, and both refer to a StatusType. Each column property raises PropertyChanging
 * before and PropertyChanged after a real change, and the association setters and EntitySet
 * callbacks keep both ends of a link in step. Both constructors run OnCreated, which marks the
 * item visible and not archived and loads its StatusType through the shared LinqHelper.Context, so
 * that context must be usable before either entity is built. GetWorkTypeId turns a short alias
 * into a work type id, which Equals and GetWorkDetail use to match or to find-or-create a detail
 * row.
 */
#pragma warning disable 1591

namespace DataLayer
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_315_LIVE")]
	public class TOWorkType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared, immutable args instance carrying an empty property name is reused by every
		/// PropertyChanging raise, so no allocation happens per setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;
		
		private string _Name;
		
		private string _Alias;

        /// <summary>
        /// Holds the details whose WorkType_ID equals this Id; created in the constructor with
        /// attach and detach callbacks so that adding or removing a detail also updates that
        /// detail's back-reference.
        /// </summary>
        private EntitySet<TOWorkDetail> _TOWorkDetails;

		/// <summary>
		/// Lazy reference to the status row; its key is StatusTypeId, but OnCreated fills it
		/// directly for new objects.
		/// </summary>
		private EntityRef<StatusType> _StatusType;
		
		public TOWorkType()
		{
			// The set must exist before OnCreated or any loading code touches the association, so
			// it is built first.
			this._TOWorkDetails = new EntitySet<TOWorkDetail>(new Action<TOWorkDetail>(this.attach_TOWorkDetails), new Action<TOWorkDetail>(this.detach_TOWorkDetails));
			this._StatusType =  default(EntityRef<StatusType>);
			// Runs after both association fields are initialised, because OnCreated writes into
			// _StatusType.Entity.
			this.OnCreated();
		}
		
		/// <summary>
		/// Database-generated key: IsDbGenerated with AutoSync.OnInsert means the value is read
		/// back into _Id after an insert, so a new object reports 0 until it is submitted.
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
				// Equal values raise no events, so reassigning the same number does not mark the
				// entity as changed.
				if ((this._Id != value))
				{
					// The changing event goes out before the field is written so a listener can
					// still read the old value.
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
		/// The column is a decimal in the database while the property is a bool; the VISIBLE
		/// wrapper below gives a 1/0 decimal view of the same value.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Название]", Storage="_Name", DbType="NVarChar(255)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Псевдоним]", Storage="_Alias", DbType="NVarChar(255)")]
		public string Alias
		{
			get
			{
				return this._Alias;
			}
			set
			{
				if ((this._Alias != value))
				{
					this.SendPropertyChanging();
					this._Alias = value;
					this.SendPropertyChanged("Alias");
				}
			}
		}

        /// <summary>
        /// One-to-many link: this Id is matched against each detail's WorkType_ID; the same
        /// association name appears on TOWorkDetail.WorkType, which is the owning side.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkType_TOWorkDetail", Storage="_TOWorkDetails", ThisKey="Id", OtherKey="WorkType_ID")]
		public EntitySet<TOWorkDetail> TOWorkDetails
		{
			get
			{
				return this._TOWorkDetails;
			}
			set
			{
				// Assign replaces the set's contents with those of value rather than storing the
				// reference, so the attach and detach callbacks run for entities entering and
				// leaving.
				this._TOWorkDetails.Assign(value);
			}
		}
		
		/// <summary>
		/// Foreign-key side of the status link, matching StatusTypeId against StatusType.Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				// Only the entity reference is changed here; the setter does not touch
				// StatusTypeId.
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
		/// Virtual so a subclass can add behaviour; raised with no property name, the event only
		/// signals that the entity is about to change.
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
		/// Called by the EntitySet when a detail is added; setting the detail's WorkType makes its
		/// WorkType_ID follow this entity's Id.
		/// </summary>
		private void attach_TOWorkDetails(TOWorkDetail entity)
		{
			this.SendPropertyChanging();
			entity.WorkType = this;
		}
		
		/// <summary>
		/// Called when a detail leaves the set; clearing its WorkType also resets its WorkType_ID
		/// to null through that setter.
		/// </summary>
		private void detach_TOWorkDetails(TOWorkDetail entity)
		{
			this.SendPropertyChanging();
			entity.WorkType = null;
		}

        /// <summary>
        /// Decimal view over Id for the same CONTENT_ITEM_ID column; the getter widens the int, and
        /// the setter's cast drops any fraction, so 12.7M becomes 12, while a value outside the int
        /// range throws OverflowException.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID
        {
            get { return this.Id; }
            set { this.Id = (int)value; }
        }

		/// <summary>
		/// Pass-through to Modified, so writes here raise the same change events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
        public DateTime MODIFIED
        {
            get { return this.Modified; }
            set { this.Modified = value; }
        }

		/// <summary>
		/// Pass-through to Created with the same event behaviour.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
        public DateTime CREATED
        {
            get { return this.Created; }
            set { this.Created = value; }
        }

		/// <summary>
		/// Decimal 1/0 view over Archive.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
        public decimal ARCHIVE
        {
            get { return this.Archive ? 1M : 0M; }
            // Only exactly 1M maps to true; 0M, 2M or -1M all store false.
            set { this.Archive = value == 1M; }
        }

		/// <summary>
		/// Decimal 1/0 view over Visible with the same rule: only 1M reads back as true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
        public decimal VISIBLE
        {
            get { return this.Visible ? 1M : 0M; }
            set { this.Visible = value == 1M; }
        }

        private void OnLoaded()
        {
        }

        /// <summary>
        /// Writes the backing fields directly, so no change events are raised while the object is
        /// being constructed.
        /// </summary>
        private void OnCreated()
        {
            this._Visible = true;
            this._Archive = false;

            // Every new work type starts with the status Common.Consts.WephSiteStatusId.
            this._StatusTypeId = Common.Consts.WephSiteStatusId;
            // Runs a query on the shared context for each new object; Single throws if no status
            // row, or more than one, has that id.
            this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
        }

        /// <summary>
        /// Получить идентификатор типа работ из его псевдонима.
        /// </summary>
        /// <param name="alias">Псевдоним типа работ.</param>
        /// <returns>Идентификатор типа работ.</returns>
        public static int GetWorkTypeId(string alias)
        {
            // Upper-casing with the invariant culture lets lower-case aliases match, e.g. "пп"
            // becomes "ПП" and yields 4300; a null alias throws NullReferenceException here.
            switch (alias.ToUpperInvariant())
            {
                case "П": return 1752;
                case "З": return 1753;
                case "З!": return 1836;
                case "ПП": return 4300;
                case "ПЗ": return 4301;
            }
            // Any alias that matches no case, including an empty string, falls through to 1751.
            return 1751;
        }
	}

	/// <summary>
	/// Detail row linking a routine work to a work type through two nullable foreign keys, with the
	/// same status and flag columns as TOWorkType.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_316_LIVE")]
	public class TOWorkDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;
		
		/// <summary>
		/// Nullable foreign key for the routine work; paired with the _RoutineWork1 entity
		/// reference below.
		/// </summary>
		private System.Nullable<int> _RoutineWork;
		
		/// <summary>
		/// Nullable foreign key for the work type; paired with _WorkType1.
		/// </summary>
		private System.Nullable<int> _WorkType;
		
		private EntityRef<TORoutineWork> _RoutineWork1;
		
		private EntityRef<TOWorkType> _WorkType1;
		
		private EntityRef<StatusType> _StatusType;
		
		public TOWorkDetail()
		{
			this._RoutineWork1 =  default(EntityRef<TORoutineWork>);
			this._WorkType1 =  default(EntityRef<TOWorkType>);
			this._StatusType =  default(EntityRef<StatusType>);
			// The three references are reset before OnCreated so its status assignment is not
			// overwritten.
			this.OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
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
		/// Plain key property: setting it changes only the stored id and does not update the
		/// RoutineWork entity reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Регламентная работа]", Storage="_RoutineWork", DbType="Decimal(18,0)")]
		public System.Nullable<int> RoutineWork_ID
		{
			get
			{
				return this._RoutineWork;
			}
			set
			{
				if ((this._RoutineWork != value))
				{
					this.SendPropertyChanging();
					this._RoutineWork = value;
					this.SendPropertyChanged("RoutineWork_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Тип работы]", Storage="_WorkType", DbType="Decimal(18,0)")]
		public System.Nullable<int> WorkType_ID
		{
			get
			{
				return this._WorkType;
			}
			set
			{
				if ((this._WorkType != value))
				{
					this.SendPropertyChanging();
					this._WorkType = value;
					this.SendPropertyChanged("WorkType_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RoutineWork_TOWorkDetail", Storage="_RoutineWork1", ThisKey="RoutineWork_ID", OtherKey="Id", IsForeignKey=true)]
		public TORoutineWork RoutineWork
		{
			get
			{
				return this._RoutineWork1.Entity;
			}
			set
			{
				TORoutineWork previousValue = this._RoutineWork1.Entity;
				// The second test lets a first assignment through even when it equals the current
				// value, such as assigning null to a fresh object, so the reference is recorded as
				// assigned.
				if (((previousValue != value) 
							|| (this._RoutineWork1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old parent must drop this detail before the new link is made, so the
					// detail never sits in two parents' collections.
					if ((previousValue != null))
					{
						this._RoutineWork1.Entity = null;
                        previousValue.TOWorkDetails.Remove(this);
					}
					this._RoutineWork1.Entity = value;
					if ((value != null))
					{
                        // Adding to the new parent's collection keeps the one-to-many side in
                        // step; the key then copies value.Id as it is at this moment.
                        value.TOWorkDetails.Add(this);
						this._RoutineWork = value.Id;
					}
					else
					{
						// Clearing the reference also clears the foreign key to null.
						this._RoutineWork = default(Nullable<int>);
					}
					this.SendPropertyChanged("RoutineWork");
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkType_TOWorkDetail", Storage="_WorkType1", ThisKey="WorkType_ID", OtherKey="Id", IsForeignKey=true)]
        public TOWorkType WorkType
		{
			get
			{
				return this._WorkType1.Entity;
			}
			set
			{
                TOWorkType previousValue = this._WorkType1.Entity;
				// Same unlink-then-link sequence as RoutineWork; TOWorkType's attach and detach
				// callbacks call back into this setter when the collection side changes first.
				if (((previousValue != value) 
							|| (this._WorkType1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkType1.Entity = null;
                        previousValue.TOWorkDetails.Remove(this);
					}
					this._WorkType1.Entity = value;
					if ((value != null))
					{
                        value.TOWorkDetails.Add(this);
						// The key copies the work type's current Id, so a work type that has not
						// been inserted yet gives 0 here.
						this._WorkType = value.Id;
					}
					else
					{
						this._WorkType = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkType");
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
        /// Проверить равенство типа работ для данной детализации.
        /// </summary>
        /// <param name="workTypeAlias">Псевдоним проверяемого типа работ.</param>
        /// <returns>true, если тип работ детализации совпадает с проверяемым; иначе - false.</returns>
        public bool Equals(string workTypeAlias)
        {
            // Unknown aliases resolve to 1751, so for example Equals("x") is true only for a
            // detail whose WorkType_ID is 1751.
            int workTypeID = TOWorkType.GetWorkTypeId(workTypeAlias);
            // A detail with a null WorkType_ID never equals any id, so it returns false.
            if (this.WorkType_ID != workTypeID)
            {
                return false;
            }
            return true;
        }

        #region Создание новой детализации регламентной работы

        /// <summary>
        /// Получить детализацию регламентной работы с заданным типом работ.
        /// Если такой детализации нет, она создаётся и сохраняется.
        /// </summary>
        /// <param name="routineWorkId">Код регламентной работы.</param>
        /// <param name="workTypeAlias">Псевдоним типа работ.</param>
        /// <returns>Детализация регламентной работы.</returns>
        public static TOWorkDetail GetWorkDetail(
            int routineWorkId,
            string workTypeAlias)
        {
            // The alias goes through the same mapping as Equals, so unrecognised aliases look up
            // work type 1751.
            int workTypeID = TOWorkType.GetWorkTypeId(workTypeAlias);
            var detail = (from item in LinqHelper.Context.TOWorkDetails
                          where item.RoutineWork_ID == routineWorkId &&
                          item.WorkType_ID == workTypeID
                          select item).SingleOrDefault();
            if (detail != null)
            {
                return detail;
            }

            // Setting the key properties directly leaves the WorkType and RoutineWork entity
            // references unloaded; the constructor's OnCreated has already set the status and
            // flags.
            detail = new TOWorkDetail
            {
                WorkType_ID = workTypeID,
                RoutineWork_ID = routineWorkId
            };
            LinqHelper.Context.TOWorkDetails.InsertOnSubmit(detail);
            // SubmitChanges on the shared context writes every pending change it tracks, not only
            // this insert; afterwards the generated Id has been read back onto the returned
            // object.
            LinqHelper.Context.SubmitChanges();
            return detail;
        }

        #endregion

        private void OnLoaded()
        {
        }

        /// <summary>
        /// Same defaults as TOWorkType.OnCreated, written to fields so construction raises no
        /// change events.
        /// </summary>
        private void OnCreated()
        {
            this._Visible = true;
            this._Archive = false;

            this._StatusTypeId = Common.Consts.WephSiteStatusId;
            // Queries the shared context for each new detail; Single throws unless exactly one
            // status row has that id.
            this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
        }

        /// <summary>
        /// Decimal view over Id; the cast drops any fraction and throws OverflowException outside
        /// the int range.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID
        {
            get { return this.Id; }
            set { this.Id = (int)value; }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
        public DateTime MODIFIED
        {
            get { return this.Modified; }
            set { this.Modified = value; }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
        public DateTime CREATED
        {
            get { return this.Created; }
            set { this.Created = value; }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
        public decimal ARCHIVE
        {
            get { return this.Archive ? 1M : 0M; }
            // Only exactly 1M stores true; every other value stores false.
            set { this.Archive = value == 1M; }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
        public decimal VISIBLE
        {
            get { return this.Visible ? 1M : 0M; }
            // Only exactly 1M stores true, so reading back always gives 1M or 0M.
            set { this.Visible = value == 1M; }
        }
    }
}
#pragma warning restore 1591
