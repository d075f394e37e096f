/*
 * Maps one row of a content table to a change-tracked LINQ to SQL entity and adds static queries
 * that build service lists for the front end. Every scalar setter runs the same sequence: partial
 * hook, changing event, store, changed event, partial hook. The two child collections are
 * EntitySets whose attach and detach callbacks keep each child's Service back-reference in step.
 * The constructor calls OnCreated, which queries the shared LinqHelper context, so that context
 * must be usable before any Service is created. Decimal wrapper properties at the end expose
 * several of the same columns as raw numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace DataLayer
{
	[Table(Name="dbo.CONTENT_293_LIVE")]
	public partial class Service : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so handlers learn only that something on this entity is about to change, not
		/// which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _StatusTypeId;

		private bool _Visible;

		private bool _Archive;

		private System.DateTime _Created;

		private System.DateTime _Modified;

		private int _LastModifiedBy;

		private string _Title;

		private System.Nullable<bool> _HasBrandDependence;

		private System.Nullable<int> _Sorting;

		private EntitySet<CompanyToService> _CompaniesToServices;

		private EntitySet<OfficeService> _OfficeServices;

		private EntityRef<StatusType> _StatusType;

		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnCreated();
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
		partial void OnTitleChanging(string value);
		partial void OnTitleChanged();
		partial void OnHasBrandDependenceChanging(System.Nullable<bool> value);
		partial void OnHasBrandDependenceChanged();
		partial void OnSortingChanging(System.Nullable<int> value);
		partial void OnSortingChanged();
		#endregion

		public Service()
		{
			// The attach and detach callbacks are passed in so that adding a link to the set sets
			// its Service to this entity, and removing it clears that reference.
			this._CompaniesToServices = new EntitySet<CompanyToService>(new Action<CompanyToService>(this.attach_CompaniesToServices), new Action<CompanyToService>(this.detach_CompaniesToServices));
			this._OfficeServices = new EntitySet<OfficeService>(new Action<OfficeService>(this.attach_OfficeServices), new Action<OfficeService>(this.detach_OfficeServices));
			this._StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}

		/// <summary>
		/// The key is generated by the database and read back on insert, so a new entity holds 0
		/// here until it has been submitted.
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
				// Assigning an equal value raises no events and does not call the partial hooks,
				// so nothing is marked changed.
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
					this.OnStatusTypeIdChanging(value);
					this.SendPropertyChanging();
					this._StatusTypeId = value;
					this.SendPropertyChanged("StatusTypeId");
					this.OnStatusTypeIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The bool is stored in a decimal column; the VISIBLE wrapper further down shows the 1/0
		/// mapping used for raw access.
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
					this.OnVisibleChanging(value);
					this.SendPropertyChanging();
					this._Visible = value;
					this.SendPropertyChanged("Visible");
					this.OnVisibleChanged();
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
					this.OnArchiveChanging(value);
					this.SendPropertyChanging();
					this._Archive = value;
					this.SendPropertyChanged("Archive");
					this.OnArchiveChanged();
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
					this.OnCreatedChanging(value);
					this.SendPropertyChanging();
					this._Created = value;
					this.SendPropertyChanged("Created");
					this.OnCreatedChanged();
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
					this.OnModifiedChanging(value);
					this.SendPropertyChanging();
					this._Modified = value;
					this.SendPropertyChanged("Modified");
					this.OnModifiedChanged();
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
					this.OnLastModifiedByChanging(value);
					this.SendPropertyChanging();
					this._LastModifiedBy = value;
					this.SendPropertyChanged("LastModifiedBy");
					this.OnLastModifiedByChanged();
				}
			}
		}
		
		[Column(Name="[Название]", Storage="_Title", DbType="NVarChar(255)")]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.OnTitleChanging(value);
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
					this.OnTitleChanged();
				}
			}
		}
		
		[Column(Name="[Привязана к маркам]", Storage="_HasBrandDependence", DbType="Decimal(18,0)")]
		public System.Nullable<bool> HasBrandDependence
		{
			get
			{
				return this._HasBrandDependence;
			}
			set
			{
				if ((this._HasBrandDependence != value))
				{
					this.OnHasBrandDependenceChanging(value);
					this.SendPropertyChanging();
					this._HasBrandDependence = value;
					this.SendPropertyChanged("HasBrandDependence");
					this.OnHasBrandDependenceChanged();
				}
			}
		}
		
		[Column(Name="[Сортировать]", Storage="_Sorting", DbType="Decimal(38,0)")]
		public System.Nullable<int> Sorting
		{
			get
			{
				return this._Sorting;
			}
			set
			{
				if ((this._Sorting != value))
				{
					this.OnSortingChanging(value);
					this.SendPropertyChanging();
					this._Sorting = value;
					this.SendPropertyChanged("Sorting");
					this.OnSortingChanged();
				}
			}
		}
		
		[Association(Name="Service_14", Storage="_CompaniesToServices", ThisKey="Id", OtherKey="Service_ID")]
		public EntitySet<CompanyToService> CompaniesToServices
		{
			get
			{
				return this._CompaniesToServices;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than swapping the
				// instance, so the attach and detach callbacks run for every item that is added or
				// removed.
				this._CompaniesToServices.Assign(value);
			}
		}

		[Association(Name="Service_OfficeService", Storage="_OfficeServices", ThisKey="Id", OtherKey="Service_ID")]
		public EntitySet<OfficeService> OfficeServices
		{
			get
			{
				return this._OfficeServices;
			}
			set
			{
				this._OfficeServices.Assign(value);
			}
		}
		
		[Association(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				// Unlike the scalar setters, this one calls no partial hooks; it only raises the
				// two events around setting the referenced entity.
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
		/// Raising PropertyChanging before the back-reference is set lets the change tracker record
		/// this entity as modified along with the child.
		/// </summary>
		private void attach_CompaniesToServices(CompanyToService entity)
		{
			this.SendPropertyChanging();
			entity.Service = this;
		}
		
		private void detach_CompaniesToServices(CompanyToService entity)
		{
			this.SendPropertyChanging();
			entity.Service = null;
		}

		private void attach_OfficeServices(OfficeService entity)
		{
			this.SendPropertyChanging();
			entity.Service = this;
		}
		
		private void detach_OfficeServices(OfficeService entity)
		{
			this.SendPropertyChanging();
			entity.Service = null;
		}

		public static List<ServiceShort> GetServices() 
		{
			var dbConnector = new Quantumart.QPublishing.Database.DBConnector();
			// The fixed cache key and GetData are passed to the cache manager, which uses GetData
			// as the factory for the cached list; the meaning of the 10 is set by that manager.
			return dbConnector.CacheManager.GetCachedEntity("belvovo_all_services", 10, () => GetData());
		}

		public static List<ServiceShort> GetData()
		{
			// Ordering is by the nullable Sorting column and is applied before projecting to the
			// short Id/Title form.
			var q = LinqHelper.Context.Services.ForFrontEnd().OrderBy(c => c.Sorting);

			return q.Select(c => new ServiceShort { Id = c.Id, Title = c.Title }).ToList();
		}

		public static Service GetServiceByID(int id) 
		{
			// SingleOrDefault returns null when no front-end service has this id and throws if
			// more than one does.
			return LinqHelper.Context.Services.ForFrontEnd().Where(c => c.Id == id).SingleOrDefault();
		}


		public static List<ServiceShort> GetServicesByCityIdAndBrand(int cityId, int car_brand_id)
		{
			List<ServiceShort> result;
			// First source: services that have an article row for the given brand at an office in
			// the given city.
			var buf = LinqHelper.Context.CarBrand_OfficeService_Articles.Where(x => x.CarBrand_ID == car_brand_id && x.OfficeService.Office.City.Id == cityId).Select(x => new
			{
				Id = x.OfficeService.Service.Id,
				Title = x.OfficeService.Service.Title
			});
			// Second source: every service offered in the city whose HasBrandDependence is null or
			// false, so such services appear whatever brand is asked for, while services marked
			// true appear only through the first source.
			var buf1 = LinqHelper.Context.OfficeServices.Where(
				x => x.Office.City.Id == cityId && ((x.Service.HasBrandDependence == null || x.Service.HasBrandDependence == false))).Select(x => new
				{
					Id = x.Service.Id,
					Title = x.Service.Title
				});
			// Union already drops identical Id/Title pairs, and the grouping yields one row per
			// pair. For example, a service with no brand dependence that also has an article for
			// the brand appears once, not twice.
			var services = buf.Union(buf1).GroupBy(x => new { Id = x.Id, Title = x.Title });
			result = services.Select(x => new ServiceShort()
			{
				Id = x.Key.Id,
				Title = x.Key.Title
			}).ToList();
			return result;
		}

		public static string GetCommaSeparatedServicesByOfficeID(int id)
		{
			string allservices = "";
			// Zero or negative ids skip the query and return the empty string.
			if (id > 0)
			{
				// Distinct removes repeated titles when several links point to services with the
				// same title; no ordering is applied, so the order of the titles follows whatever
				// the query returns.
				List<string> services = LinqHelper.Context.OfficeServices.Where(ser => ser.Office.Id == id).Select(ser => ser.Service.Title).Distinct().ToList();
				foreach (string service in services)
				{
					// Joins with a comma and a space, e.g. titles "Wash" and "Repair" give "Wash,
					// Repair"; a single title is returned as is.
					if (allservices != "")
						allservices = String.Format("{0}, {1}", allservices, service);
					else 
						allservices = service;
				}
			}
			return allservices;
		}

		#region Association-based M:N Access
		public ListSelector<CompanyToService, Company> Companies
		{
			get 
			{ 
				// The selector is built on first access and kept in _Companies, so later calls
				// reuse the same binding list over CompaniesToServices.
				if( this._Companies == null )
					this._Companies = this.CompaniesToServices.GetNewBindingList().AsListSelector<CompanyToService, Company>( 
						od => od.Company,
						( ods, p ) => {
							// The add callback creates a link only when none exists yet for this
							// company id, so adding a company twice does nothing the second time;
							// each real addition also stamps Modified with the current local time.
							if( ods.Where( od => od.Company_ID == p.Id ).Count() == 0 )
							{
								this.Modified = DateTime.Now;
								ods.Add( new CompanyToService { Service_ID = this.Id, Company = p } );
							}
						},
						( ods, p ) => {
							// The remove callback acts only when a link for the company exists;
							// Single throws if more than one link has that Company_ID. The link is
							// queued for deletion on submit and also taken out of the list.
							var sods = ods.Where( od => od.Company_ID == p.Id );
							if( sods.Count() > 0 )
							{
								this.Modified = DateTime.Now;
								var removingOD = sods.Single();
								LinqHelper.Context.CompaniesToServices.DeleteOnSubmit( removingOD );
								removingOD.SaveRemovingInstruction();
								ods.Remove( removingOD );
							}
						} 
					);
				return this._Companies;
			}
		}
		
		private ListSelector<CompanyToService, Company> _Companies = null;

		public string[] CompaniesIDs
		{
			// Produces the ids of the selected companies as strings, e.g. companies 3 and 7 give
			// ["3", "7"].
			get { return this.Companies.Select( n => n.Id.ToString() ).ToArray(); }
		}
		
		public string CompaniesString
		{
			// Joins the ids with a bare comma, e.g. "3,7"; no companies gives the empty string.
			get { return String.Join( ",", this.CompaniesIDs.ToArray() ); }
		}
		#endregion

		partial void OnLoaded()
		{
		}

		/// <summary>
		/// Writing the fields directly sets the defaults without raising change events. The status
		/// id comes from a constant, and Single throws unless exactly one StatusType has that id,
		/// so constructing a Service needs a working context and that row.
		/// </summary>
		partial void OnCreated()
		{
			this._Visible = true;
			this._Archive = false;
			this._StatusTypeId = Common.Consts.WephSiteStatusId;
			this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single( n => n.Id == this._StatusTypeId );
		}

		#region Uncompilable Properties

		/// <summary>
		/// Decimal view of the key column; the explicit cast drops any fractional part and throws
		/// OverflowException when the value is outside the int range.
		/// </summary>
		[Column(Name = "CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID
		{
			get { return Id; }
			set { this.Id = (int)value; }
		}

		[Column(Name = "MODIFIED")]
		public DateTime MODIFIED
		{
			get { return this.Modified; }
			set { this.Modified = value; }
		}

		[Column(Name = "CREATED")]
		public DateTime CREATED
		{
			get { return this.Created; }
			set { this.Created = value; }
		}

		/// <summary>
		/// Reads as 1 or 0. On write, only exactly 1 becomes true, so any other value, such as 2,
		/// sets Archive to false.
		/// </summary>
		[Column(Name = "ARCHIVE")]
		public decimal ARCHIVE
		{
			get { return this.Archive ? 1 : 0; }
			set { this.Archive = value == 1 ? true : false; }
		}

		/// <summary>
		/// Same 1/0 mapping as ARCHIVE, applied to Visible and going through its change-raising
		/// setter.
		/// </summary>
		[Column(Name = "VISIBLE")]
		public decimal VISIBLE
		{
			get { return this.Visible ? 1 : 0; }
			set { this.Visible = value == 1 ? true : false; }
		}
		#endregion


	
	}
}
