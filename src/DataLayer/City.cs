/*
 * Maps one row of a city table to an entity whose properties raise change notifications, so a LINQ
 * to SQL data context can track edits and write them back. Each scalar property guards against
 * no-op writes, calls its partial hooks and raises the changing and changed events. One-to-many
 * sets keep the child's back reference to this city in step through attach and detach callbacks.
 * On top of the mapped data sit a lazily built many-to-many selector over linked actions, cached
 * image URL and upload-path lookups, and static queries that return short city lists. Creating a
 * City reads its default status type from the shared LinqHelper context, so that context must be
 * usable before any City is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Data.SqlClient;
using Quantumart.QPublishing.Database;
using System.Data.Linq.SqlClient;
using System.ComponentModel;
using System.Diagnostics;
using System.Web;
using DataLayer.Models;

namespace DataLayer
{
	[Table(Name="dbo.CONTENT_291_LIVE")]
	public partial class City: BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
	{	

		/// <summary>
		/// Wires each child collection to its attach and detach callbacks and clears the status
		/// reference before OnCreated runs.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		public City()
		{
			_ActionsToCities = new EntitySet<ActionToCity>(new Action<ActionToCity>(this.attach_ActionsToCities), new Action<ActionToCity>(this.detach_ActionsToCities));
			_Members = new EntitySet<Member>(new Action<Member>(this.attach_Members), new Action<Member>(this.detach_Members));
			_Companies = new EntitySet<Company>(new Action<Company>(this.attach_Companies), new Action<Company>(this.detach_Companies));
			_Offices = new EntitySet<Office>(new Action<Office>(this.attach_Offices), new Action<Office>(this.detach_Offices));
			_MessagesBoard = new EntitySet<MessageBoard>(new Action<MessageBoard>(this.attach_MessagesBoard), new Action<MessageBoard>(this.detach_MessagesBoard));
			// This must come before OnCreated, which assigns the status entity; resetting the
			// reference after that call would discard the assignment.
			_StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}
		
		private int _Id;
		
		/// <summary>
		/// Primary key filled by the database; AutoSync.OnInsert reads the generated value back
		/// into this property after an insert is submitted.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		[Column(Name="CONTENT_ITEM_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			// Every scalar setter follows this shape: it returns early on an equal value, so no
			// events fire and the entity is not marked changed.
			set
			{
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					// Raised before the field is overwritten, so a tracking context can capture
					// the old value; reordering it after the write would lose the original.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		private int _StatusTypeId;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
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
		/// A decimal column read as bool; the VISIBLE wrapper below converts it explicitly for code
		/// that works with the raw number.
		/// </summary>
		private bool _Visible;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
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
		
		private bool _Archive;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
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
		
		private System.DateTime _Created;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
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
		
		private System.DateTime _Modified;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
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

		
		private int _LastModifiedBy;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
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
		
		/// <summary>
		/// Nullable text columns; null is a valid value and compares unequal to any string in the
		/// setter guard.
		/// </summary>
		private string _Title;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		[Column(Name="[Название]", Storage="_Title", DbType="NVarChar(100)")]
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
		
		private string _Image;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		[Column(Name="[Изображение]", Storage="_Image", DbType="NVarChar(255)")]
		public string Image
		{
			get
			{
				return this._Image;
			}
			set
			{
				if ((this._Image != value))
				{
					this.OnImageChanging(value);
					this.SendPropertyChanging();
					this._Image = value;
					this.SendPropertyChanged("Image");
					this.OnImageChanged();
				}
			}
		}
		
		private string _Alias;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		[Column(Name="[Алиас]", Storage="_Alias", DbType="NVarChar(25)")]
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
					this.OnAliasChanging(value);
					this.SendPropertyChanging();
					this._Alias = value;
					this.SendPropertyChanged("Alias");
					this.OnAliasChanged();
				}
			}
		}

		
		/// <summary>
		/// Null means the city has no explicit position; GetData puts such cities after the ordered
		/// ones.
		/// </summary>
		private System.Nullable<int> _Sorting;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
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
		
		
		/// <summary>
		/// Rows whose City_ID equals this Id; the same key pairing is used by every set below.
		/// </summary>
		private EntitySet<ActionToCity> _ActionsToCities;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		[Association(Name="City_17", Storage="_ActionsToCities", ThisKey="Id", OtherKey="City_ID")]
		public EntitySet<ActionToCity> ActionsToCities
		{
			get
			{
				return this._ActionsToCities;
			}
			// Assign replaces the set's contents, so the detach and attach callbacks run for the
			// removed and added items.
			set
			{
				this._ActionsToCities.Assign(value);
			}
		}

		
		private EntitySet<Member> _Members;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		[Association(Name="City_Member", Storage="_Members", ThisKey="Id", OtherKey="City_ID")]
		public EntitySet<Member> Members
		{
			get
			{
				return this._Members;
			}
			set
			{
				this._Members.Assign(value);
			}
		}

		
		private EntitySet<Company> _Companies;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		[Association(Name="City_Company", Storage="_Companies", ThisKey="Id", OtherKey="City_ID")]
		public EntitySet<Company> Companies
		{
			get
			{
				return this._Companies;
			}
			set
			{
				this._Companies.Assign(value);
			}
		}

		
		private EntitySet<Office> _Offices;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		[Association(Name="City_Office", Storage="_Offices", ThisKey="Id", OtherKey="City_ID")]
		public EntitySet<Office> Offices
		{
			get
			{
				return this._Offices;
			}
			set
			{
				this._Offices.Assign(value);
			}
		}

		
		private EntitySet<MessageBoard> _MessagesBoard;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		[Association(Name="City_MessageBoard", Storage="_MessagesBoard", ThisKey="Id", OtherKey="City_ID")]
		public EntitySet<MessageBoard> MessagesBoard
		{
			get
			{
				return this._MessagesBoard;
			}
			set
			{
				this._MessagesBoard.Assign(value);
			}
		}

		
		/// <summary>
		/// Reference to the status row whose Id matches StatusTypeId; unlike the scalar properties,
		/// its setter calls no partial hooks.
		/// </summary>
		private EntityRef<StatusType> _StatusType;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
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
		
		
		#region Чаcти расширяемости
		/// <summary>
		/// Hooks that another part of the class may implement; any left without a body do nothing
		/// when called.
		/// </summary>
		partial void OnLoaded();
		partial void OnValidate(ChangeAction action);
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
		partial void OnImageChanging(string value);
		partial void OnImageChanged();
		partial void OnAliasChanging(string value);
		partial void OnAliasChanged();
		partial void OnSortingChanging(System.Nullable<int> value);
		partial void OnSortingChanged();
		#endregion

		
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Passes one shared args object to every changing handler rather than naming the property.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Builds fresh args per call carrying the property name, so handlers can tell which member
		/// changed.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Invoked when an item joins the set: the city is flagged as changing, then the child's
		/// City reference is pointed at this instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		private void attach_ActionsToCities(ActionToCity entity)
		{
			this.SendPropertyChanging();
			entity.City = this;
		}

		/// <summary>
		/// Mirror of attach: clears the child's City reference when it leaves the set. The
		/// remaining pairs below follow the same pattern for their own child types.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		private void detach_ActionsToCities(ActionToCity entity)
		{
			this.SendPropertyChanging();
			entity.City = null;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		private void attach_Members(Member entity)
		{
			this.SendPropertyChanging();
			entity.City = this;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		private void detach_Members(Member entity)
		{
			this.SendPropertyChanging();
			entity.City = null;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		private void attach_Companies(Company entity)
		{
			this.SendPropertyChanging();
			entity.City = this;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		private void detach_Companies(Company entity)
		{
			this.SendPropertyChanging();
			entity.City = null;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		private void attach_Offices(Office entity)
		{
			this.SendPropertyChanging();
			entity.City = this;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		private void detach_Offices(Office entity)
		{
			this.SendPropertyChanging();
			entity.City = null;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		private void attach_MessagesBoard(MessageBoard entity)
		{
			this.SendPropertyChanging();
			entity.City = this;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith - Linq to Sql x64", "3.5.2.0")]
		private void detach_MessagesBoard(MessageBoard entity)
		{
			this.SendPropertyChanging();
			entity.City = null;
		}

		/// <summary>
		/// Action here is the entity type with an Id, found in the DataLayer namespace before the
		/// System delegate of the same name.
		/// </summary>
		ListSelector<ActionToCity, Action> _Actions = null;
		public ListSelector<ActionToCity, Action> Actions
		{
			get
			{
				// Built once per instance on first read and reused afterwards; the add and remove
				// delegates below define how edits through the selector reach the link rows.
				if (_Actions == null)
					_Actions =
						ActionsToCities.GetNewBindingList().AsListSelector<ActionToCity, Action>(od => od.Action,
							(ods, p) => {
								// The add is skipped if a link to this action already exists, so
								// each action appears at most once; a real add also stamps
								// Modified.
								if (ods.Where(od => od.Action_ID == p.Id).Count() == 0) {
									Modified = DateTime.Now;
									ods.Add(new ActionToCity { City_ID = this.Id, Action = p });
								}
							},
							(ods, p) => {
                                // The remove path finds the link row for the action, stamps
                                // Modified, registers it for deletion on the next submit, calls
                                // SaveRemovingInstruction and only then drops it from the list.
                                var old = ods.Where(od => od.Action_ID == p.Id);
								if (old.Count() > 0) {
									Modified = DateTime.Now;
									// Single expects exactly one match here; the add path above
									// keeps links unique by action.
									var deletedOD = old.Single();
									LinqHelper.Context.ActionsToCities.DeleteOnSubmit(deletedOD);
                                    deletedOD.SaveRemovingInstruction();
									ods.Remove(deletedOD);
								}
							}
						);
				return _Actions;
			}
		}

		/// <summary>
		/// Action ids as strings, read through the selector, so first use also builds it.
		/// </summary>
		public string[] ActionsIDs
		{
			get
			{
				return (from n in this.Actions select n.Id.ToString()).ToArray();
			}
		}

		/// <summary>
		/// Comma-joined ids, for example ids 3 and 7 give "3,7"; no linked actions give an empty
		/// string.
		/// </summary>
		public string ActionsString
		{
			get { return string.Join(",", ActionsIDs.ToArray()); }
		}

		/// <summary>
		/// Exposes the key as decimal under the raw column name; the explicit cast to int drops any
		/// fraction and throws OverflowException outside the int range.
		/// </summary>
		[Column(Name = "CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID
		{
			get { return this.Id; }
			set { this.Id = (int)value; }
		}

		/// <summary>
		/// Plain pass-throughs to Modified and Created under the raw column names.
		/// </summary>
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
		/// Converts between the bool property and the numeric column form: true maps to 1 and false
		/// to 0.
		/// </summary>
		[Column(Name = "ARCHIVE")]
		public decimal ARCHIVE
		{
			get { return (this.Archive ? 1 : 0); }
			// Only exactly 1 becomes true; 0, 2 or any other value becomes false.
			set { this.Archive = (value == 1 ? true : false); }
		}

		[Column(Name = "VISIBLE")]
		public decimal VISIBLE
		{
			get { return (this.Visible ? 1 : 0); }
			set { this.Visible = (value == 1 ? true : false); }
		}

		/// <summary>
		/// Cached after the first successful build and reused on later reads.
		/// </summary>
		private string _ImageUrl = null;
		public string ImageUrl
		{
			get
			{
				// An empty or null Image yields an empty string and does not fill the cache.
				if (string.IsNullOrEmpty(this.Image)) return string.Empty;
				if (_ImageUrl == null)
				{
					// Joins the base URL for file attribute 1232 with the file name, so an Image
					// of "a.jpg" gives "<base url>/a.jpg".
					_ImageUrl = string.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1232), this.Image);
				}
				return _ImageUrl;
			}
		}

		private string _ImageUploadPath = null;
		public string ImageUploadPath
		{
			get
			{
				// Asked of the connection once per instance, then served from the field.
				if (_ImageUploadPath == null) _ImageUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1232);
				return _ImageUploadPath;
			}
		}

		/// <summary>
		/// Returns the ordered short city list from the connector's cache, handing GetData over to
		/// build the list under this key with a timeout of 10.
		/// </summary>
		public static List<CityShort> GetCities()
		{
			var cnn = new DBConnector();
            const int cacheTimeOut = 10;
            return cnn.CacheManager.GetCachedEntity<List<CityShort>>("belvovo_all_cities", cacheTimeOut, GetData);
		}

		/// <summary>
		/// Cities that offer the given service for the given brand, combining brand-specific offers
		/// with offices whose service does not depend on brand.
		/// </summary>
		public static List<CityShort> GetCitiesByServiceId(int service_id, int car_brand_id)
		{
			// Cities reached through offers tied to both this car brand and this service.
			var cityIDsByCarBrand =
				(from x in LinqHelper.Context.CarBrand_OfficeService_Articles
				 where (x.CarBrand_ID == car_brand_id) && (x.OfficeService.Service_ID == service_id)
				 select new CityShort
				 {
					 Id = x.OfficeService.Office.City.Id,
					 Title = x.OfficeService.Office.City.Title
				 });

			// Cities reached through offices offering the service when the service has no brand
			// dependence, with null counted as none.
			var cityIDsByService =
				(from x in LinqHelper.Context.OfficeServices
				 where x.Service_ID == service_id && (x.Service.HasBrandDependence == null || x.Service.HasBrandDependence == false)
				 select new CityShort
				 {
					 Id = x.Office.City.Id,
					 Title = x.Office.City.Title
				 });
			// Union merges both sources and removes repeats, so a city found both ways appears
			// once.
			var allCities = cityIDsByCarBrand.Union(cityIDsByService);

			// Grouping on the Id and Title pair yields one CityShort per distinct pair; no
			// ordering is applied to the result.
			var items =
				from cities in allCities
				group cities by new { cities.Id, cities.Title } into gr
				select new CityShort
				{
					Id = gr.Key.Id,
					Title = gr.Key.Title
				};

			return items.ToList();
		}

		/// <summary>
		/// Builds the full front-end list in two passes so that explicitly sorted cities come
		/// first.
		/// </summary>
		private static List<CityShort> GetData()
		{
			var result = new List<CityShort>();

			// First pass: cities with a Sorting value, ascending. For example, C with 1, B with 2
			// and A with none come out as C, B, then A from the next pass.
			result.AddRange(
				(from c in LinqHelper.Context.Cities.ForFrontEnd()
				 where c.Sorting.HasValue
				 orderby c.Sorting
				 select new CityShort
				 {
					 Id = c.Id,
					 Title = c.Title
				 }).ToList());

			// Second pass: cities without a Sorting value, ordered by Title and appended after the
			// sorted ones.
			result.AddRange(
				(from c in LinqHelper.Context.Cities.ForFrontEnd()
				 where c.Sorting.HasValue == false
				 orderby c.Title
				 select new CityShort
				 {
					 Id = c.Id,
					 Title = c.Title
				 }).ToList());

			return result;
		}

		/// <summary>
		/// Shared by every SendPropertyChanging call, so no args object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		partial void OnLoaded()
		{
		}

		/// <summary>
		/// Runs at the end of the constructor and writes the fields directly, so setting these
		/// defaults raises no change events.
		/// </summary>
		partial void OnCreated()
		{
			this._Visible = true; //необходимо видеть сразу созданные объекты
			this._Archive = false;
			// New cities start with the status id taken from Common.Consts.
			this._StatusTypeId = Common.Consts.WephSiteStatusId;
			// Loads that status from the shared context; Single throws if no status with that id
			// exists, so construction fails in that case.
			this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
		}
	}
}
