/*
 * Maps one row of a database table, through LINQ to SQL, to an entity that ties an Office to a
 * Service. The row also carries a status type, visible and archive flags, timestamps and a set of
 * car-brand link rows. Each property setter raises PropertyChanging before a real change and
 * PropertyChanged after it, so a DataContext can track edits. The foreign-key setters keep both
 * ends of each relation and the raw key column in step. CarBrands shows the link rows as a list of
 * CarBrand that adds or deletes link rows and stamps Modified. The constructor sets defaults and
 * reads a StatusType through LinqHelper.Context, so that context must be usable whenever an
 * instance is created.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System;
using DataLayer.Models;

namespace DataLayer
{
	[Table(Name="dbo.CONTENT_342")]
	public class OfficeService : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Primary key. The database generates it as an identity, and AutoSync.OnInsert copies it
		/// back into this field after an insert.
		/// </summary>
		private int _Id;
		
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;
		
		/// <summary>
		/// Raw foreign key for the Office relation. The Office setter keeps it equal to the Id of
		/// the entity held in _Office1.
		/// </summary>
		private System.Nullable<int> _Office;
		
		private System.Nullable<int> _Service;
		
		private EntityRef<Office> _Office1;
		
		private EntityRef<Service> _Service1;
		
		/// <summary>
		/// Child link rows. The attach and detach callbacks passed in the constructor set or clear
		/// each row's back-reference to this entity.
		/// </summary>
		private EntitySet<CarBrand_OfficeService_Article> _CarBrand_OfficeService_Articles;
		
		private EntityRef<StatusType> _StatusType;

		/// <summary>
		/// OnCreated runs last because it writes _StatusType.Entity, which must already be
		/// initialised here.
		/// </summary>
		public OfficeService()
		{
			this._Office1 = default(EntityRef<Office>);
			this._Service1 = default(EntityRef<Service>);
			this._CarBrand_OfficeService_Articles = new EntitySet<CarBrand_OfficeService_Article>(new Action<CarBrand_OfficeService_Article>(this.attach_CarBrand_OfficeService_Articles), new Action<CarBrand_OfficeService_Article>(this.detach_CarBrand_OfficeService_Articles));
			this._StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}
		
		[Column(Name="CONTENT_ITEM_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the current value raises no events and marks nothing as changed.
				if ((this._Id != value))
				{
					// The changing event fires before the field is written, so a tracker can still
					// read the old value.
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
		/// The CLR type is bool but the column is decimal. The VISIBLE property further down
		/// converts between them as 1 and 0.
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
		/// Setting this key directly does not update or reload the Office reference.
		/// </summary>
		[Column(Name="[Офис]", Storage="_Office", DbType="Decimal(18,0)")]
		public System.Nullable<int> Office_ID
		{
			get
			{
				return this._Office;
			}
			set
			{
				if ((this._Office != value))
				{
					this.SendPropertyChanging();
					this._Office = value;
					this.SendPropertyChanged("Office_ID");
				}
			}
		}
		
		[Column(Name="[Услуга]", Storage="_Service", DbType="Decimal(18,0)")]
		public System.Nullable<int> Service_ID
		{
			get
			{
				return this._Service;
			}
			set
			{
				if ((this._Service != value))
				{
					this.SendPropertyChanging();
					this._Service = value;
					this.SendPropertyChanged("Service_ID");
				}
			}
		}
		
		[Association(Name="Office_OfficeService", Storage="_Office1", ThisKey="Office_ID", OtherKey="Id", IsForeignKey=true)]
		public Office Office
		{
			get
			{
				return this._Office1.Entity;
			}
			set
			{
				Office previousValue = this._Office1.Entity;
				// The second test lets the setter run even when the new value matches, as long as
				// the reference was never loaded or assigned. Assigning null to such a reference
				// therefore still clears the key.
				if (((previousValue != value) 
							|| (this._Office1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared and this row leaves the old parent's
						// OfficeServices. Only then is the new parent set and given this row.
						this._Office1.Entity = null;
						previousValue.OfficeServices.Remove(this);
					}
					this._Office1.Entity = value;
					if ((value != null))
					{
						value.OfficeServices.Add(this);
						// Copies the parent's Id into the key column. A null parent sets the key
						// to null instead.
						this._Office = value.Id;
					}
					else
					{
						this._Office = default(Nullable<int>);
					}
					this.SendPropertyChanged("Office");
				}
			}
		}
		
		[Association(Name="Service_OfficeService", Storage="_Service1", ThisKey="Service_ID", OtherKey="Id", IsForeignKey=true)]
		public Service Service
		{
			get
			{
				return this._Service1.Entity;
			}
			set
			{
				Service previousValue = this._Service1.Entity;
				if (((previousValue != value) 
							|| (this._Service1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Service1.Entity = null;
						previousValue.OfficeServices.Remove(this);
					}
					this._Service1.Entity = value;
					if ((value != null))
					{
						value.OfficeServices.Add(this);
						this._Service = value.Id;
					}
					else
					{
						this._Service = default(Nullable<int>);
					}
					this.SendPropertyChanged("Service");
				}
			}
		}
		
		/// <summary>
		/// One-to-many relation: link rows whose OfficeService_ID equals this Id.
		/// </summary>
		[Association(Name="OfficeService_50", Storage="_CarBrand_OfficeService_Articles", ThisKey="Id", OtherKey="OfficeService_ID")]
		public EntitySet<CarBrand_OfficeService_Article> CarBrand_OfficeService_Articles
		{
			get
			{
				return this._CarBrand_OfficeService_Articles;
			}
			set
			{
				// Assign replaces the set's contents. Each row added or removed passes through the
				// attach or detach callback.
				this._CarBrand_OfficeService_Articles.Assign(value);
			}
		}
		
		/// <summary>
		/// This setter only swaps the referenced entity. It leaves StatusTypeId and the other end
		/// of the relation as they are.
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
				StatusType previousValue = this._StatusType.Entity;
				if ((previousValue != value))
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
		/// Uses one shared args object with an empty property name, so listeners learn only that
		/// this object is about to change.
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
		/// Raises the changing event, then points the added row back at this entity.
		/// </summary>
		private void attach_CarBrand_OfficeService_Articles(CarBrand_OfficeService_Article entity)
		{
			this.SendPropertyChanging();
			entity.OfficeService = this;
		}
		
		private void detach_CarBrand_OfficeService_Articles(CarBrand_OfficeService_Article entity)
		{
			this.SendPropertyChanging();
			entity.OfficeService = null;
		}
		
		#region ОБЩИЕ МЕТОДЫ И СВОЙСТВА
        /// <summary>
        /// Built on first access from a new binding list over the EntitySet, then cached. The first
        /// lambda adds a brand and the second removes one. Both stamp Modified with the local time
        /// only when they actually change something.
        /// </summary>
        public ListSelector<CarBrand_OfficeService_Article, CarBrand> CarBrands
        {
            get
            {
                if (_CarBrands == null)
                    _CarBrands = CarBrand_OfficeService_Articles.GetNewBindingList().AsListSelector<CarBrand_OfficeService_Article, CarBrand>(od => od.CarBrand,
                        (ods, p) =>
                        {
                            // A brand is linked only once. For example, if brand 7 is already
                            // linked, adding it again does nothing. Otherwise a new row with
                            // OfficeService_ID set to this Id is added.
                            IEnumerable<CarBrand_OfficeService_Article> od = ods.Where(n => n.CarBrand_ID == p.Id);
                            if (od.Count() == 0)
                            {
                                Modified = DateTime.Now;
                                ods.Add(new CarBrand_OfficeService_Article()
                                {
                                    OfficeService_ID = Id,
                                    CarBrand = p
                                });
                            }
                        },
                        (ods, p) =>
                        {
                            // Single expects exactly one row for the brand. It throws
                            // InvalidOperationException if two rows match.
                            IEnumerable<CarBrand_OfficeService_Article> od = ods.Where(n => n.CarBrand_ID == p.Id);
                            if (od.Count() > 0)
                            {
                                Modified = DateTime.Now;
                                CarBrand_OfficeService_Article Internal = od.Single();
                                // The delete is scheduled on the shared context and the removal
                                // instruction is saved before the row leaves the list. The row is
                                // deleted from the database only when that context submits.
                                LinqHelper.Context.CarBrand_OfficeService_Articles.DeleteOnSubmit(Internal);
                                Internal.SaveRemovingInstruction();
                                ods.Remove(Internal);
                            }
                        });
                return _CarBrands;
            }
        }
        private ListSelector<CarBrand_OfficeService_Article, CarBrand> _CarBrands = null;

        /// <summary>
        /// Brand ids as strings. For example, brands 3 and 12 give ["3","12"].
        /// </summary>
        public string[] CarBrandsIDs
        {
            get { return CarBrands.Select(n => n.Id.ToString()).ToArray(); }
        }

        /// <summary>
        /// Comma-joined ids, such as "3,12". With no brands it returns an empty string.
        /// </summary>
        public string CarBrandsString
        {
            get { return String.Join(",", CarBrandsIDs.ToArray()); }
        }

        void OnLoaded()
        {
        }

        /// <summary>
        /// The fields are written directly, so no change events fire during construction. Single
        /// throws if no status row has the configured id.
        /// </summary>
        void OnCreated()
        {
            _Visible = true;
            _Archive = false;
            _StatusTypeId = Common.Consts.WephSiteStatusId;
            _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        #endregion
        #region PropertyConverting
        #region CONTENT_ITEM_ID
        /// <summary>
        /// Decimal view of Id. The cast drops any fraction and throws OverflowException for values
        /// outside the int range.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID
        {
            get { return this.Id; }
            set { this.Id = (Int32)value; }
        }
        #endregion
        #region MODIFIED
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "MODIFIED")]
        public DateTime MODIFIED
        {
            // The getter reads the field, and the setter goes through Modified so change events
            // fire.
            get { return this._Modified; }
            set { this.Modified = value; }
        }
        #endregion
        #region CREATED
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CREATED")]
        public DateTime CREATED
        {
            get { return this._Created; }
            set { this.Created = value; }
        }
        #endregion
        #region ARCHIVE
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ARCHIVE")]
        public decimal ARCHIVE
        {
            // Maps true to 1 and false to 0. When setting, only exactly 1 counts as true, so 2 or
            // 0.5 both become false.
            get { return Archive ? 1 : 0; }
            set { this.Archive = (value == 1.0M ? true : false); }
        }
        #endregion
        #region VISIBLE
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "VISIBLE")]
        public decimal VISIBLE
        {
            // Same conversion as ARCHIVE: only exactly 1 sets Visible to true.
            get { return Visible ? 1 : 0; }
            set { this.Visible = (value == 1.0M ? true : false); }
        }
        #endregion
        #endregion
	}
}
