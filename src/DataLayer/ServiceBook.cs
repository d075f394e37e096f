/*
 * Maps one service book row of the dbo.CONTENT_311_LIVE table as a LINQ to SQL entity and adds
 * query helpers around it. Scalar properties raise PropertyChanging and PropertyChanged only when
 * a value really changes. Foreign-key references keep the opposite collection and the key field in
 * step, and child EntitySets call attach/detach handlers that set the back-reference on each
 * child. Construction already reads the default status from the shared LinqHelper.Context, so a
 * context must be available before any instance is made. The helpers read and delete through that
 * same context: they turn maintenance rows into TOMaintenanceCustom pages of nine and choose a
 * book from link rows by car parameters.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using QPModel.Data;

namespace DataLayer
{
	[Table(Name = "dbo.CONTENT_311_LIVE")]
	public class ServiceBook : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Single shared argument for every PropertyChanging event; its empty name tells listeners
		/// that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		private int _Id;
		private int _StatusTypeId;
		private bool _Visible;
		private bool _Archive;
		private System.DateTime _Created;
		private System.DateTime _Modified;
		private int _LastModifiedBy;
		private string _Name;
		private System.Nullable<bool> _UniversalBook;
		private System.Nullable<int> _TransmissionType;
		private System.Nullable<int> _FuelType;
		private System.Nullable<int> _MaintenancesPriorityKm;
		private System.Nullable<int> _DefaultPrice;
		/// <summary>
		/// Holds the loaded TransmissionType entity, while the separate _TransmissionType field
		/// holds only its key; the TransmissionType setter keeps the two consistent.
		/// </summary>
		private EntityRef<TransmissionType> _TransmissionType1;
		private EntityRef<FuelType> _FuelType1;
		private EntitySet<ServiceBookToRoutineWork> _ServiceBookToRoutineWorks;
		private EntitySet<TOMaintenance> _TOMaintenances;
		private EntitySet<UserCar> _UserCars;
		/// <summary>
		/// Holds the cars tied to this book through their ServiceBookOld_ID column, kept apart from
		/// _UserCars, which uses ServiceBook_ID.
		/// </summary>
		private EntitySet<UserCar> _UserCarsOld;
		private EntitySet<TOMaintenanceUser> _TOMaintenancesUser;
		private EntitySet<ServiceBookLink> _ServiceBookLinks;
		private EntityRef<StatusType> _StatusType;

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Each EntitySet gets attach and detach handlers so that adding or removing a child sets
		/// or clears the child's back-reference; OnCreated runs last and fills defaults, including
		/// one database read.
		/// </summary>
		public ServiceBook()
		{
			this._TransmissionType1 = default(EntityRef<TransmissionType>);
			this._FuelType1 = default(EntityRef<FuelType>);
			this._ServiceBookToRoutineWorks = new EntitySet<ServiceBookToRoutineWork>(new System.Action<ServiceBookToRoutineWork>(this.attach_ServiceBookToRoutineWorks), new System.Action<ServiceBookToRoutineWork>(this.detach_ServiceBookToRoutineWorks));
			this._TOMaintenances = new EntitySet<TOMaintenance>(new System.Action<TOMaintenance>(this.attach_TOMaintenances), new System.Action<TOMaintenance>(this.detach_TOMaintenances));
			this._UserCars = new EntitySet<UserCar>(new System.Action<UserCar>(this.attach_UserCars), new System.Action<UserCar>(this.detach_UserCars));
			this._UserCarsOld = new EntitySet<UserCar>(new System.Action<UserCar>(this.attach_UserCarsOld), new System.Action<UserCar>(this.detach_UserCarsOld));
			this._TOMaintenancesUser = new EntitySet<TOMaintenanceUser>(new System.Action<TOMaintenanceUser>(this.attach_TOMaintenancesUser), new System.Action<TOMaintenanceUser>(this.detach_TOMaintenancesUser));
			this._ServiceBookLinks = new EntitySet<ServiceBookLink>(new System.Action<ServiceBookLink>(this.attach_ServiceBookLinks), new System.Action<ServiceBookLink>(this.detach_ServiceBookLinks));
			this._StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}

		/// <summary>
		/// The key is generated by the database, and AutoSync.OnInsert copies it back into _Id
		/// after the insert is submitted, so a new book reads 0 here until then.
		/// </summary>
		[Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Setters compare first so that events fire, and the change tracker sees a
				// modification, only when the value actually differs; every scalar property below
				// follows this pattern.
				if (this._Id != value)
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[Column(Name = "STATUS_TYPE_ID", Storage = "_StatusTypeId", DbType = "Decimal(18,0) NOT NULL")]
		public int StatusTypeId
		{
			get
			{
				return this._StatusTypeId;
			}
			set
			{
				if (this._StatusTypeId != value)
				{
					this.SendPropertyChanging();
					this._StatusTypeId = value;
					this.SendPropertyChanged("StatusTypeId");
				}
			}
		}

		/// <summary>
		/// Stored in a decimal column but exposed as bool; the VISIBLE property further down offers
		/// the raw decimal form of the same column.
		/// </summary>
		[Column(Name = "VISIBLE", Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL")]
		public bool Visible
		{
			get
			{
				return this._Visible;
			}
			set
			{
				if (this._Visible != value)
				{
					this.SendPropertyChanging();
					this._Visible = value;
					this.SendPropertyChanged("Visible");
				}
			}
		}

		[Column(Name = "ARCHIVE", Storage = "_Archive", DbType = "Decimal(18,0) NOT NULL")]
		public bool Archive
		{
			get
			{
				return this._Archive;
			}
			set
			{
				if (this._Archive != value)
				{
					this.SendPropertyChanging();
					this._Archive = value;
					this.SendPropertyChanged("Archive");
				}
			}
		}

		[Column(Name = "CREATED", Storage = "_Created", DbType = "DateTime NOT NULL")]
		public System.DateTime Created
		{
			get
			{
				return this._Created;
			}
			set
			{
				if (this._Created != value)
				{
					this.SendPropertyChanging();
					this._Created = value;
					this.SendPropertyChanged("Created");
				}
			}
		}

		[Column(Name = "MODIFIED", Storage = "_Modified", DbType = "DateTime NOT NULL")]
		public System.DateTime Modified
		{
			get
			{
				return this._Modified;
			}
			set
			{
				if (this._Modified != value)
				{
					this.SendPropertyChanging();
					this._Modified = value;
					this.SendPropertyChanged("Modified");
				}
			}
		}

		[Column(Name = "LAST_MODIFIED_BY", Storage = "_LastModifiedBy", DbType = "Decimal(18,0) NOT NULL")]
		public int LastModifiedBy
		{
			get
			{
				return this._LastModifiedBy;
			}
			set
			{
				if (this._LastModifiedBy != value)
				{
					this.SendPropertyChanging();
					this._LastModifiedBy = value;
					this.SendPropertyChanged("LastModifiedBy");
				}
			}
		}

		[Column(Name = "[Название]", Storage = "_Name", DbType = "NVarChar(1500)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if (this._Name != value)
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}

		[Column(Name = "[Универсальная книжка]", Storage = "_UniversalBook", DbType = "Decimal(18,0)")]
		public System.Nullable<bool> UniversalBook
		{
			get
			{
				return this._UniversalBook;
			}
			set
			{
				if (this._UniversalBook != value)
				{
					this.SendPropertyChanging();
					this._UniversalBook = value;
					this.SendPropertyChanged("UniversalBook");
				}
			}
		}

		/// <summary>
		/// Key of the transmission type for a universal book; the TransmissionType association uses
		/// it as its foreign key, and GetByServiceBookLinkParams compares it when several books
		/// match.
		/// </summary>
		[Column(Name = "[Тип КПП для универсальной СК]", Storage = "_TransmissionType", DbType = "Decimal(18,0)")]
		public System.Nullable<int> TransmissionType_ID
		{
			get
			{
				return this._TransmissionType;
			}
			set
			{
				if (this._TransmissionType != value)
				{
					this.SendPropertyChanging();
					this._TransmissionType = value;
					this.SendPropertyChanged("TransmissionType_ID");
				}
			}
		}

		[Column(Name = "[Тип топлива для универсальной СК]", Storage = "_FuelType", DbType = "Decimal(18,0)")]
		public System.Nullable<int> FuelType_ID
		{
			get
			{
				return this._FuelType;
			}
			set
			{
				if (this._FuelType != value)
				{
					this.SendPropertyChanging();
					this._FuelType = value;
					this.SendPropertyChanged("FuelType_ID");
				}
			}
		}

		[Column(Name = "[Шаг ТО км]", Storage = "_MaintenancesPriorityKm", DbType = "Decimal(38,0)")]
		public System.Nullable<int> MaintenancesPriorityKm
		{
			get
			{
				return this._MaintenancesPriorityKm;
			}
			set
			{
				if (this._MaintenancesPriorityKm != value)
				{
					this.SendPropertyChanging();
					this._MaintenancesPriorityKm = value;
					this.SendPropertyChanged("MaintenancesPriorityKm");
				}
			}
		}

		[Column(Name = "[Цена ТО по умолчанию]", Storage = "_DefaultPrice", DbType = "Decimal(38,0)")]
		public System.Nullable<int> DefaultPrice
		{
			get
			{
				return this._DefaultPrice;
			}
			set
			{
				if (this._DefaultPrice != value)
				{
					this.SendPropertyChanging();
					this._DefaultPrice = value;
					this.SendPropertyChanged("DefaultPrice");
				}
			}
		}

		[Association(Name = "TransmissionType_ServiceBook", Storage = "_TransmissionType1", ThisKey = "TransmissionType_ID", OtherKey = "Id", IsForeignKey = true)]
		public TransmissionType TransmissionType
		{
			get
			{
				return this._TransmissionType1.Entity;
			}
			set
			{
				TransmissionType previousValue = this._TransmissionType1.Entity;
				// Also runs when the values are equal but nothing has been loaded or assigned yet,
				// so the first assignment always records the link.
				if (previousValue != value || !this._TransmissionType1.HasLoadedOrAssignedValue)
				{
					this.SendPropertyChanging();
					// The reference is cleared before Remove so that a reverse handler setting
					// this property to null sees no change and does not re-enter this branch.
					if (previousValue != null)
					{
						this._TransmissionType1.Entity = null;
						previousValue.ServiceBooks.Remove(this);
					}
					this._TransmissionType1.Entity = value;
					// Adding to the new side and copying value.Id keeps TransmissionType_ID equal
					// to the referenced row's key; assigning null instead leaves
					// TransmissionType_ID null.
					if (value != null)
					{
						value.ServiceBooks.Add(this);
						this._TransmissionType = value.Id;
					}
					else
					{
						this._TransmissionType = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("TransmissionType");
				}
			}
		}

		[Association(Name = "FuelType_ServiceBook", Storage = "_FuelType1", ThisKey = "FuelType_ID", OtherKey = "Id", IsForeignKey = true)]
		public FuelType FuelType
		{
			get
			{
				return this._FuelType1.Entity;
			}
			set
			{
				FuelType previousValue = this._FuelType1.Entity;
				// Uses the same synchronisation as TransmissionType: the old side is detached, the
				// new side is attached, and FuelType_ID is set to value.Id or to null.
				if (previousValue != value || !this._FuelType1.HasLoadedOrAssignedValue)
				{
					this.SendPropertyChanging();
					if (previousValue != null)
					{
						this._FuelType1.Entity = null;
						previousValue.ServiceBooks.Remove(this);
					}
					this._FuelType1.Entity = value;
					if (value != null)
					{
						value.ServiceBooks.Add(this);
						this._FuelType = value.Id;
					}
					else
					{
						this._FuelType = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("FuelType");
				}
			}
		}

		/// <summary>
		/// Assign replaces the contents while keeping the same EntitySet instance and its
		/// attach/detach handlers; the other child collections below work the same way.
		/// </summary>
		[Association(Name = "ServiceBook_21", Storage = "_ServiceBookToRoutineWorks", ThisKey = "Id", OtherKey = "ServiceBook_ID")]
		public EntitySet<ServiceBookToRoutineWork> ServiceBookToRoutineWorks
		{
			get
			{
				return this._ServiceBookToRoutineWorks;
			}
			set
			{
				this._ServiceBookToRoutineWorks.Assign(value);
			}
		}

		[Association(Name = "ServiceBook_TOMaintenance", Storage = "_TOMaintenances", ThisKey = "Id", OtherKey = "ServiceBook_ID")]
		public EntitySet<TOMaintenance> TOMaintenances
		{
			get
			{
				return this._TOMaintenances;
			}
			set
			{
				this._TOMaintenances.Assign(value);
			}
		}

		[Association(Name = "ServiceBook_UserCar", Storage = "_UserCars", ThisKey = "Id", OtherKey = "ServiceBook_ID")]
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

		[Association(Name = "ServiceBookOld_UserCar", Storage = "_UserCarsOld", ThisKey = "Id", OtherKey = "ServiceBookOld_ID")]
		public EntitySet<UserCar> UserCarsOld
		{
			get
			{
				return this._UserCarsOld;
			}
			set
			{
				this._UserCarsOld.Assign(value);
			}
		}

		[Association(Name = "ServiceBook_TOMaintenanceUser", Storage = "_TOMaintenancesUser", ThisKey = "Id", OtherKey = "ServiceBook_ID")]
		public EntitySet<TOMaintenanceUser> TOMaintenancesUser
		{
			get
			{
				return this._TOMaintenancesUser;
			}
			set
			{
				this._TOMaintenancesUser.Assign(value);
			}
		}

		[Association(Name = "ServiceBook_ServiceBookLink", Storage = "_ServiceBookLinks", ThisKey = "Id", OtherKey = "ServiceBook_ID")]
		public EntitySet<ServiceBookLink> ServiceBookLinks
		{
			get
			{
				return this._ServiceBookLinks;
			}
			set
			{
				this._ServiceBookLinks.Assign(value);
			}
		}

		/// <summary>
		/// Only the entity reference is replaced here; StatusTypeId is left as it is and no
		/// collection on StatusType is updated, unlike the two foreign-key properties above.
		/// </summary>
		[Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				if (this._StatusType.Entity != value)
				{
					this.SendPropertyChanging();
					this._StatusType.Entity = value;
					this.SendPropertyChanged("StatusType");
				}
			}
		}

		/// <summary>
		/// Raised before a change with the shared empty-named argument; it is virtual, so
		/// subclasses can hook every modification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (this.PropertyChanging != null)
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new argument per call carries the property name, so PropertyChanged listeners, unlike
		/// PropertyChanging ones, know which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The EntitySet calls this when a link row is added. Every attach handler below signals a
		/// pending change and points the child at this book, and every detach handler sets that
		/// reference to null.
		/// </summary>
		private void attach_ServiceBookToRoutineWorks(ServiceBookToRoutineWork entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBook = this;
		}

		private void detach_ServiceBookToRoutineWorks(ServiceBookToRoutineWork entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBook = null;
		}

		private void attach_TOMaintenances(TOMaintenance entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBook = this;
		}

		private void detach_TOMaintenances(TOMaintenance entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBook = null;
		}

		private void attach_UserCars(UserCar entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBook = this;
		}

		private void detach_UserCars(UserCar entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBook = null;
		}

		/// <summary>
		/// Sets ServiceBookOld rather than ServiceBook, matching the ServiceBookOld_ID association
		/// of UserCarsOld.
		/// </summary>
		private void attach_UserCarsOld(UserCar entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBookOld = this;
		}

		private void detach_UserCarsOld(UserCar entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBookOld = null;
		}

		private void attach_TOMaintenancesUser(TOMaintenanceUser entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBook = this;
		}

		private void detach_TOMaintenancesUser(TOMaintenanceUser entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBook = null;
		}

		private void attach_ServiceBookLinks(ServiceBookLink entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBook = this;
		}

		private void detach_ServiceBookLinks(ServiceBookLink entity)
		{
			this.SendPropertyChanging();
			entity.ServiceBook = null;
		}

		/// <summary>
		/// Built lazily on first read from the link rows present at that moment and then cached, so
		/// later reads return the same selector.
		/// </summary>
		ListSelector<ServiceBookToRoutineWork, TORoutineWork> _RoutineWorks = null;
		public ListSelector<ServiceBookToRoutineWork, TORoutineWork> RoutineWorks
		{
			get
			{
				// The selector shows each link row's TORoutineWork; the two callbacks below add or
				// remove link rows when a routine work is selected or unselected.
				if (_RoutineWorks == null)
					_RoutineWorks = ServiceBookToRoutineWorks.GetNewBindingList().AsListSelector<ServiceBookToRoutineWork, TORoutineWork>(od => od.TORoutineWork,
						(ods, p) =>
						{
							// Adding is idempotent: a link is created, and Modified is stamped
							// with local time, only when no row points at this routine work's Id
							// yet; the new row gets this book's Id, which is 0 for an unsaved
							// book.
							var current = ods.Where(od => od.TORoutineWork_ID == p.Id);
							if (current.Count() == 0)
							{
								Modified = System.DateTime.Now;
								ods.Add(new ServiceBookToRoutineWork { ServiceBook_ID = this.Id, TORoutineWork = p });
							}
						},
						(ods, p) =>
						{
							// Removal queues the row for deletion on the shared context, calls
							// SaveRemovingInstruction, then takes the row out of the bound list;
							// Single throws if two rows point at the same routine work.
							var current = ods.Where(od => od.TORoutineWork_ID == p.Id);
							if (current.Count() > 0)
							{
								Modified = System.DateTime.Now;
								var item = current.Single();
								LinqHelper.Context.ServiceBookToRoutineWorks.DeleteOnSubmit(item);
                                item.SaveRemovingInstruction();
								ods.Remove(item);
							}
						}
					);

				return _RoutineWorks;
			}
		}

		public string[] RoutineWorksIDs
		{
			get
			{
				// Returns the Ids of the items exposed by RoutineWorks as strings; reading it
				// builds the selector if it is not built yet.
				return RoutineWorks.Select(n => n.Id.ToString()).ToArray();
			}
		}

		public string RoutineWorksString
		{
			// Joins the Ids with commas and no spaces, e.g. works 3, 7 and 12 give "3,7,12".
			get { return string.Join(",", RoutineWorksIDs.ToArray()); }
		}

		private void OnLoaded()
		{
		}

		/// <summary>
		/// Fields are set directly, not through the properties, so no change events fire during
		/// construction.
		/// </summary>
		private void OnCreated()
		{
			_Visible = true;
			_Archive = false;
			_StatusTypeId = Common.Consts.WephSiteStatusId;
			// Single throws when no status row or more than one row has that Id, so creating a
			// book fails unless the context is reachable and holds that status.
			_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
		}

		#region Cystoms

		/// <summary>
		/// Decimal view of the key under its raw column name. The setter casts to int, which drops
		/// any fraction and throws OverflowException beyond the int range, then goes through Id so
		/// change events still fire.
		/// </summary>
		[Column(Name = "CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID
		{
			get
			{
				return this.Id;
			}

			set
			{
				this.Id = (int)value;
			}
		}

		[Column(Name = "MODIFIED")]
		public System.DateTime MODIFIED
		{
			get
			{
				return this.Modified;
			}

			set
			{
				this.Modified = value;
			}
		}

		[Column(Name = "CREATED")]
		public System.DateTime CREATED
		{
			get
			{
				return this.Created;
			}

			set
			{
				this.Created = value;
			}
		}

		/// <summary>
		/// Maps the bool to 1 or 0; the setter treats exactly 1 as true and any other value, e.g. 2
		/// or 0.5, as false.
		/// </summary>
		[Column(Name = "ARCHIVE")]
		public decimal ARCHIVE
		{
			get
			{
				return this.Archive ? 1 : 0;
			}

			set
			{
				this.Archive = value == 1 ? true : false;
			}
		}

		/// <summary>
		/// Applies the same 1/0 mapping as ARCHIVE to Visible.
		/// </summary>
		[Column(Name = "VISIBLE")]
		public decimal VISIBLE
		{
			get
			{
				return this.Visible ? 1 : 0;
			}

			set
			{
				this.Visible = value == 1 ? true : false;
			}
		}
		#endregion

		/// <summary>
		/// Returns null when no book has the Id; SingleOrDefault throws if the query returns more
		/// than one row.
		/// </summary>
		public static ServiceBook GetById(int ServiceBookId)
		{
			return LinqHelper.Context.ServiceBooks.Where(item => item.Id == ServiceBookId).SingleOrDefault();
		}

        /// <summary>
        /// Passes user car Id 0, threshold 0 and readOnly true, so entries with no user record for
        /// car 0 show the template mileage and the averaged user price.
        /// </summary>
        public List<TOMaintenanceCustom> GetMaintancesWithPagingReadOnly(int page)
        {
            return this.GetMaintancesWithPaging(page, 0, 0, true);
        }

        /// <summary>
        /// Pages are zero-based and always hold nine entries. Maintenances are ordered by Sort,
        /// then MileageKm, then Id, and positions counted from 1 are taken when they fall between
        /// page*9+1 and page*9+9, e.g. page 1 takes positions 10 to 18.
        /// </summary>
        public List<TOMaintenanceCustom> GetMaintancesWithPaging(int page, int userCarId, int nextToMileage, bool readOnly)
        {
            List<TOMaintenanceCustom> result = new List<TOMaintenanceCustom>();
            int i = 0;
            int itemsPerPageCount = 9;

            List<TOMaintenance> maintencesList = this.TOMaintenances
                .OrderBy(item => item.Sort)
                .ThenBy(item => item.MileageKm)
                .ThenBy(item => item.Id)
                .ToList();

            foreach (TOMaintenance maintance in maintencesList)
            {
                i++;
                if (i > page * itemsPerPageCount && i <= page * itemsPerPageCount + itemsPerPageCount)
                    result.Add(ServiceBook.GetMaintanceCustom(maintance, userCarId, nextToMileage, readOnly));
            }

            // Short or past-the-end pages are padded with placeholder entries; with 12
            // maintenances, page 1 gets three real entries and six empty ones.
            while (result.Count < itemsPerPageCount)
            {
                result.Add(ServiceBook.GetMaintanceCustom(null, userCarId, 0, readOnly));
            }

            return result;
        }

		/// <summary>
		/// Editable variant: with readOnly false, entries without a user record get no mileage and
		/// the template price.
		/// </summary>
		public List<TOMaintenanceCustom> GetMaintancesWithPaging(int page, int userCarId, int nextToMileage)
		{
            return this.GetMaintancesWithPaging(page, userCarId, nextToMileage, false);
		}

		/// <summary>
		/// Uses a mileage threshold of 0, so every maintenance with a positive template mileage is
		/// flagged IsFutureTO.
		/// </summary>
		public List<TOMaintenanceCustom> GetMaintancesWithPaging(int page, int userCarId)
		{
            return this.GetMaintancesWithPaging(page, userCarId, 0);
		}

		/// <summary>
		/// Sums the user's recorded prices for this book and car on the database side; any
		/// exception yields 0, so a failed query cannot be told apart from a zero total.
		/// </summary>
		public int GetTOTotalPrice(int userCarId)
		{
            try
            {
                return LinqHelper.Context.TOMaintenancesUser.
                    Where(um => um.UserCar_ID == userCarId && um.ServiceBook == this).Select(um => um.PriceRub.Value).Sum();
            }
            catch (System.Exception)
            {
                return 0;
            }
		}

        /// <summary>
        /// Finds the maintenance after maintanceId in the same Sort, MileageKm, Id order as the
        /// pages and returns its editable entry with threshold 0; returns null when the Id is
        /// absent or belongs to the last maintenance.
        /// </summary>
        public TOMaintenanceCustom GetNextMaintance(int maintanceId, int userCarId)
        {
            List<IdSortable<int>> maintencesList = this.TOMaintenances.
                Where(item => item != null).
                OrderBy(item => item.Sort).
                ThenBy(item => item.MileageKm).
                ThenBy(item => item.Id).
                Select(item => new IdSortable<int>(item.Id)).
                ToList();

            for (int i = 0; i < maintencesList.Count; i++){
                if (maintencesList[i].Id == maintanceId && maintencesList.Count > (i + 1)){
                    // The ordered list only holds Ids, so the following maintenance is looked up
                    // again by Id in the full set.
                    TOMaintenance maintance = this.TOMaintenances.Where(item => item.Id == maintencesList[i + 1].Id).SingleOrDefault();
                    return ServiceBook.GetMaintanceCustom(maintance, userCarId, 0, false);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the zero-based page holding the maintenance after maintanceId. With the current
        /// one at index i, the next sits at i+1, so at 9 per page index 8 gives 9/9 = page 1 and
        /// index 3 gives 4/9, floored to 0. Returns 0 when the Id is absent or last;
        /// itemsPerPageCount 0 throws DivideByZeroException.
        /// </summary>
        public int GetNextMaintancePage(int maintanceId, int userCarId, int itemsPerPageCount)
        {
            List<IdSortable<int>> maintencesList = this.TOMaintenances.
                Where(item => item != null).
                OrderBy(item => item.Sort).
                ThenBy(item => item.MileageKm).
                ThenBy(item => item.Id).
                Select(item => new IdSortable<int>(item.Id)).
                ToList();

            for (int i = 0; i < maintencesList.Count; i++)
            {
                if (maintencesList[i].Id == maintanceId && maintencesList.Count > (i + 1))
                {
                    return (int)System.Math.Floor((decimal)(i+1) / itemsPerPageCount);
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds one display entry: template work details are added first with flag false, then
        /// the user's own details with flag true.
        /// </summary>
        public static TOMaintenanceCustom GetMaintanceCustom(TOMaintenance maintenance, int userCarId, int nextToMileage, bool readOnly)
        {           
            TOMaintenanceCustom result = new TOMaintenanceCustom();

            if (maintenance != null) 
            {
                result.Id = maintenance.Id;
                // SingleOrDefault throws if the maintenance has more than one user record for the
                // same car.
                TOMaintenanceUser um = maintenance.TOMaintenancesUser.Where(item => item.UserCar_ID == userCarId).SingleOrDefault();
                
                result.Name = maintenance.Name;
                foreach (TOWorkDetail workDetail in maintenance.WorkDetails)
                {
                    result.WorkDetails.Add(new TOWorkDetailCustom(workDetail, result.Id, false));
                }

                if (um != null)
                {
                    result.MileageKm = um.MileageKm;
                    // A user record without its own price falls back to the template price.
                    result.PriceRub = um.PriceRub == null ? maintenance.PriceRubl : um.PriceRub;
                    result.Date = um.Date;

                    foreach (TOWorkDetail workDetail in um.WorkDetails)
                    {
                        result.WorkDetails.Add(new TOWorkDetailCustom(workDetail, result.Id, true));
                    }
                }
                else 
                {
                    // Without a user record, mileage is shown only in read-only mode; editable
                    // entries leave it null.
                    result.MileageKm = (readOnly) ? maintenance.MileageKm : null;

                    if (readOnly)
                    {
                        // In read-only mode the price is the mean of all positive user prices for
                        // this maintenance across cars, rounded by Math.Round to the even integer
                        // on ties. For example, 1000 and 1501 average 1250.5 and give 1250; with
                        // no such prices PriceRub keeps its default.
                        List<int> priceList = maintenance.TOMaintenancesUser.Where(item =>
                            item.PriceRub > 0 && item.PriceRub != null).
                            Select(item => item.PriceRub.Value).
                            ToList();
                        if (priceList.Count > 0 )
                            result.PriceRub = (int)System.Math.Round(priceList.Average());
                    }
                    else
                    {
                        result.PriceRub = maintenance.PriceRubl;
                    }
                }

                // An entry counts as future when its template mileage exceeds nextToMileage; a
                // null template mileage never does.
                if (maintenance.MileageKm != null && maintenance.MileageKm > nextToMileage)
                {
                    result.IsFutureTO = true;
                }
            }
            else
            {
                // A null maintenance yields a blank placeholder marked only with the "emp" CSS
                // class.
                result.CssClass = "emp";
            }
            return result;
        }

        /// <summary>
        /// Queues deletion of this book's user maintenance records for the car and submits at once;
        /// SubmitChanges also writes every other change pending on the shared context.
        /// </summary>
        public void DeleteUserCarData(int userCarId)
        {
            var maintenancesToDelete = this.TOMaintenancesUser.Where(item => item.UserCar_ID == userCarId);
            LinqHelper.Context.TOMaintenancesUser.DeleteAllOnSubmit(maintenancesToDelete);
            LinqHelper.Context.SubmitChanges();
        }

        /// <summary>
        /// Метод проверяет наличествует ли сервисная книжка для указаннгого услвия
        /// Сервисная книжка указанна вначале для модели, а затем идет связвываие с двигателем,
        /// потомучто возможнен вариант когда нет сервисной книжки вообще, а выбирается для 
        /// модели (модель отсутсвует в списке какны пять моделей).
        /// </summary>
        /// <param name="model"></param>
        /// <param name="engine"></param>
        /// <returns></returns>
        public static bool IsSpecifiedServiceBookExists(CarModel model, TransmissionType transmissionType, Engine engine, int createYear)
        {
            // Returns true when at least one link row matches both the given model and the given
            // engine.
            List<ServiceBookLink> srcBookLinks = LinqHelper.Context.ServiceBookLinks.
                Where(item => item.CarModel == model && item.Engine == engine).
                ToList();

            if (srcBookLinks.Count > 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Brand, model, engine Id and the engine's fuel type are always compared, while a null
        /// start or end year matches any year; the books of the matching links are then narrowed as
        /// below.
        /// </summary>
        public static ServiceBook GetByServiceBookLinkParams(int carBrandId, int carModelId, int? startYear, int? endYear, int? engineId, int? transmissionTypeId, int? fuelTypeId)
        {
            var srcBookLinks = LinqHelper.Context.ServiceBookLinks
                .Where(item => item.CarBrand_ID == carBrandId 
                    && item.CarModel_ID == carModelId
                    && (startYear == null || item.StartYear == startYear)
                    && (endYear == null || item.EndYear == endYear)
                    && item.Engine_ID == engineId
                    && item.Engine.FuelType_ID == fuelTypeId)
                .Select(item => item.ServiceBook)
                .ToList();

            // One match wins outright. Among several, a given transmission picks the first book
            // with that TransmissionType_ID, else the first universal book with no
            // TransmissionType, else null; without a transmission the first match is returned. The
            // query has no ordering, so "first" follows the order in which rows come back.
            if (srcBookLinks.Count == 0)
                return null;
            else if (srcBookLinks.Count == 1)
                return srcBookLinks[0];
            else if (transmissionTypeId.HasValue)
            {
                var limitedBooks = srcBookLinks.Where(item => item.TransmissionType_ID == transmissionTypeId);
                if (limitedBooks.FirstOrDefault() != null)
                    return limitedBooks.FirstOrDefault();
                else
                {
                    var golbalBooks = srcBookLinks.Where(item => item.TransmissionType == null);
                    return golbalBooks.FirstOrDefault();
                }
            }
            else
                return srcBookLinks.FirstOrDefault();
        }
	}
}
