/*
 * Maps one office row to LINQ to SQL, with scalar columns, foreign-key links to City, Company and
 * StatusType, and four child sets of link rows. Static helpers use the shared LinqHelper.Context
 * to insert, submit, delete and look up offices. Get flattens an office into an OfficeData that
 * maps each service to its brands. Three cached ListSelector properties show the link rows as
 * lists of Service or CarBrand, and their add and remove callbacks queue link changes on that same
 * context for a later SubmitChanges. The constructor queries StatusTypes through
 * LinqHelper.Context, so that context must be usable before any Office is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Web;
using Common.Exceptions;

namespace DataLayer.Models
{
    /// <summary>
    /// Each instance is one row of the mapped table. Setters raise PropertyChanging before a write
    /// and PropertyChanged after it, so LINQ to SQL change tracking can record the entity before it
    /// is modified.
    /// </summary>
    [Table(Name = "dbo.CONTENT_331_LIVE")]
    public class Office : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// This single shared instance with an empty property name is passed to every
        /// PropertyChanging event. Handlers therefore cannot tell which property is about to
        /// change; only PropertyChanged carries the name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// These backing fields are named as Storage in the Column attributes. When LINQ to SQL
        /// materializes a row it writes them directly, so the setters and their events do not run.
        /// </summary>
        private int _Id;
        private int _StatusTypeId;
        private bool _Visible;
        private bool _Archive;
        private DateTime _Created;
        private DateTime _Modified;
        private int _LastModifiedBy;
        /// <summary>
        /// Nullable foreign-key values: null means no city or no company. The City and Company
        /// setters keep these in step with _City1 and _Company1.
        /// </summary>
        private int? _City;
        private string _Address;
        private string _Phone;
        private string _Fax;
        private string _Schedule;
        private int? _Company;
        private string _Title;
        /// <summary>
        /// A default EntityRef holds no loaded or assigned entity yet. The association setters test
        /// for this through HasLoadedOrAssignedValue.
        /// </summary>
        private EntityRef<City> _City1;
        private EntityRef<Company> _Company1;
        private EntitySet<OfficeToService> _OfficeToServices;
        private EntitySet<OfficeToAutoServiceBrand> _OfficeToAutoServiceBrands;
        private EntitySet<OfficeAutoPartsBrand> _OfficeAutoPartsBrands;
        private EntitySet<OfficeService> _OfficeServices;
        private EntityRef<StatusType> _StatusType;

        /// <summary>
        /// Cached selector views, built on first read from the matching EntitySet and reused on
        /// every later read.
        /// </summary>
        private ListSelector<OfficeToService, Service> _Services = null;
        private ListSelector<OfficeToAutoServiceBrand, CarBrand> _AutoServiceBrands = null;
        private ListSelector<OfficeAutoPartsBrand, CarBrand> _AutoPartsBrands = null;

        /// <summary>
        /// Each EntitySet is given attach and detach callbacks, so adding a link row points its
        /// Office at this office and removing one clears it. OnCreated runs last because it fills
        /// defaults and loads the status entity.
        /// </summary>
        public Office()
        {
            _City1 = default(EntityRef<City>);
            _Company1 = default(EntityRef<Company>);
            _OfficeToServices = new EntitySet<OfficeToService>(new Action<OfficeToService>(attach_OfficeToServices), new Action<OfficeToService>(detach_OfficeToServices));
            _OfficeToAutoServiceBrands = new EntitySet<OfficeToAutoServiceBrand>(new Action<OfficeToAutoServiceBrand>(attach_OfficeToAutoServiceBrands), new Action<OfficeToAutoServiceBrand>(detach_OfficeToAutoServiceBrands));
            _OfficeAutoPartsBrands = new EntitySet<OfficeAutoPartsBrand>(new Action<OfficeAutoPartsBrand>(attach_OfficeAutoPartsBrands), new Action<OfficeAutoPartsBrand>(detach_OfficeAutoPartsBrands));
            _OfficeServices = new EntitySet<OfficeService>(new Action<OfficeService>(attach_OfficeServices), new Action<OfficeService>(detach_OfficeServices));
            _StatusType = default(EntityRef<StatusType>);
            OnCreated();
        }

        /// <summary>
        /// The database generates this identity key. AutoSync.OnInsert copies the generated value
        /// back into _Id after an insert is submitted, so a new office that has not been saved
        /// reads 0.
        /// </summary>
        [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The equality check means assigning the current value raises no events and does
                // not mark the entity as changed. Every scalar setter below follows this same
                // pattern: changing event, field write, changed event.
                if (_Id != value)
                {
                    SendPropertyChanging();
                    _Id = value;
                    SendPropertyChanged("Id");
                }
            }
        }

        [Column(Name = "STATUS_TYPE_ID", Storage = "_StatusTypeId", DbType = "Decimal(18,0) NOT NULL")]
        public int StatusTypeId
        {
            get
            {
                return _StatusTypeId;
            }
            set
            {
                if (_StatusTypeId != value)
                {
                    SendPropertyChanging();
                    _StatusTypeId = value;
                    SendPropertyChanged("StatusTypeId");
                }
            }
        }

        /// <summary>
        /// The column is decimal while the property is bool. The VISIBLE property near the end
        /// exposes the same column as the decimal 1 or 0.
        /// </summary>
        [Column(Name = "VISIBLE", Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL")]
        public bool Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                if (_Visible != value)
                {
                    SendPropertyChanging();
                    _Visible = value;
                    SendPropertyChanged("Visible");
                }
            }
        }

        [Column(Name = "ARCHIVE", Storage = "_Archive", DbType = "Decimal(18,0) NOT NULL")]
        public bool Archive
        {
            get
            {
                return _Archive;
            }
            set
            {
                if (_Archive != value)
                {
                    SendPropertyChanging();
                    _Archive = value;
                    SendPropertyChanged("Archive");
                }
            }
        }

        [Column(Name = "CREATED", Storage = "_Created", DbType = "DateTime NOT NULL")]
        public DateTime Created
        {
            get
            {
                return _Created;
            }
            set
            {
                if (_Created != value)
                {
                    SendPropertyChanging();
                    _Created = value;
                    SendPropertyChanged("Created");
                }
            }
        }

        [Column(Name = "MODIFIED", Storage = "_Modified", DbType = "DateTime NOT NULL")]
        public DateTime Modified
        {
            get
            {
                return _Modified;
            }
            set
            {
                if (_Modified != value)
                {
                    SendPropertyChanging();
                    _Modified = value;
                    SendPropertyChanged("Modified");
                }
            }
        }

        [Column(Name = "LAST_MODIFIED_BY", Storage = "_LastModifiedBy", DbType = "Decimal(18,0) NOT NULL")]
        public int LastModifiedBy
        {
            get
            {
                return _LastModifiedBy;
            }
            set
            {
                if (_LastModifiedBy != value)
                {
                    SendPropertyChanging();
                    _LastModifiedBy = value;
                    SendPropertyChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Setting City_ID changes only the key field and leaves the entity held in _City1 as it
        /// is. The City setter is the path that updates both the reference and the key together.
        /// </summary>
        [Column(Name = "[Город]", Storage = "_City", DbType = "Decimal(18,0)")]
        public int? City_ID
        {
            get
            {
                return _City;
            }
            set
            {
                if (_City != value)
                {
                    SendPropertyChanging();
                    _City = value;
                    SendPropertyChanged("City_ID");
                }
            }
        }

        [Column(Name = "[Адрес]", Storage = "_Address", DbType = "NVarChar(255)")]
        public string Address
        {
            get
            {
                return _Address;
            }
            set
            {
                if (_Address != value)
                {
                    SendPropertyChanging();
                    _Address = value;
                    SendPropertyChanged("Address");
                }
            }
        }

        [Column(Name = "[Телефон]", Storage = "_Phone", DbType = "NVarChar(20)")]
        public string Phone
        {
            get
            {
                return _Phone;
            }
            set
            {
                if (_Phone != value)
                {
                    SendPropertyChanging();
                    _Phone = value;
                    SendPropertyChanged("Phone");
                }
            }
        }

        [Column(Name = "[Факс]", Storage = "_Fax", DbType = "NVarChar(50)")]
        public string Fax
        {
            get
            {
                return _Fax;
            }
            set
            {
                if (_Fax != value)
                {
                    SendPropertyChanging();
                    _Fax = value;
                    SendPropertyChanged("Fax");
                }
            }
        }

        [Column(Name = "[График]", Storage = "_Schedule", DbType = "NVarChar(255)")]
        public string Schedule
        {
            get
            {
                return _Schedule;
            }
            set
            {
                if (_Schedule != value)
                {
                    SendPropertyChanging();
                    _Schedule = value;
                    SendPropertyChanged("Schedule");
                }
            }
        }

        [Column(Name = "[Компания]", Storage = "_Company", DbType = "Decimal(18,0)")]
        public int? Company_ID
        {
            get
            {
                return _Company;
            }
            set
            {
                if (_Company != value)
                {
                    SendPropertyChanging();
                    _Company = value;
                    SendPropertyChanged("Company_ID");
                }
            }
        }

        [Column(Name = "[Название]", Storage = "_Title", DbType = "NVarChar(255)")]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                if (_Title != value)
                {
                    SendPropertyChanging();
                    _Title = value;
                    SendPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// The setter keeps both sides of the link: it removes this office from the old city's
        /// Offices, stores the new city, adds this office to its Offices and copies its Id into
        /// _City. The reference is cleared before Remove and set before Add. If either call
        /// re-enters this setter with the same value, the setter then finds nothing to change and
        /// returns.
        /// </summary>
        [Association(Name = "City_Office", Storage = "_City1", ThisKey = "City_ID", OtherKey = "Id", IsForeignKey = true)]
        public City City
        {
            get
            {
                return _City1.Entity;
            }
            set
            {
                City previousValue = _City1.Entity;
                // The second test lets the first assignment go through even when it matches. For
                // example, on a new Office, City = null finds nothing loaded, so the body runs and
                // _City becomes null.
                if (previousValue != value || !_City1.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _City1.Entity = null;
                        previousValue.Offices.Remove(this);
                    }
                    _City1.Entity = value;
                    if (value != null)
                    {
                        value.Offices.Add(this);
                        _City = value.Id;
                    }
                    else
                    {
                        _City = default(int?);
                    }
                    SendPropertyChanged("City");
                }
            }
        }

        /// <summary>
        /// This setter follows the same two-sided pattern as City: it updates the old and new
        /// company's Offices and copies the new company's Id into _Company, or sets it to null when
        /// the value is null.
        /// </summary>
        [Association(Name = "Company_Office", Storage = "_Company1", ThisKey = "Company_ID", OtherKey = "Id", IsForeignKey = true)]
        public Company Company
        {
            get
            {
                return _Company1.Entity;
            }
            set
            {
                Company previousValue = _Company1.Entity;
                if (previousValue != value || !_Company1.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _Company1.Entity = null;
                        previousValue.Offices.Remove(this);
                    }
                    _Company1.Entity = value;
                    if (value != null)
                    {
                        value.Offices.Add(this);
                        _Company = value.Id;
                    }
                    else
                    {
                        _Company = default(int?);
                    }
                    SendPropertyChanged("Company");
                }
            }
        }

        /// <summary>
        /// The setter does not replace the set object. Assign swaps its contents, and the detach
        /// and attach callbacks fire for the rows that leave and enter. The three child-set
        /// properties that follow work the same way.
        /// </summary>
        [Association(Name = "Office_37", Storage = "_OfficeToServices", ThisKey = "Id", OtherKey = "Office_ID")]
        public EntitySet<OfficeToService> OfficeToServices
        {
            get
            {
                return _OfficeToServices;
            }
            set
            {
                _OfficeToServices.Assign(value);
            }
        }

        [Association(Name = "Office_38", Storage = "_OfficeToAutoServiceBrands", ThisKey = "Id", OtherKey = "Office_ID")]
        public EntitySet<OfficeToAutoServiceBrand> OfficeToAutoServiceBrands
        {
            get
            {
                return _OfficeToAutoServiceBrands;
            }
            set
            {
                _OfficeToAutoServiceBrands.Assign(value);
            }
        }

        [Association(Name = "Office_39", Storage = "_OfficeAutoPartsBrands", ThisKey = "Id", OtherKey = "Office_ID")]
        public EntitySet<OfficeAutoPartsBrand> OfficeAutoPartsBrands
        {
            get
            {
                return _OfficeAutoPartsBrands;
            }
            set
            {
                _OfficeAutoPartsBrands.Assign(value);
            }
        }

        [Association(Name = "Office_OfficeService", Storage = "_OfficeServices", ThisKey = "Id", OtherKey = "Office_ID")]
        public EntitySet<OfficeService> OfficeServices
        {
            get
            {
                return _OfficeServices;
            }
            set
            {
                _OfficeServices.Assign(value);
            }
        }

        /// <summary>
        /// Unlike City and Company, this setter stores only the reference. It does not change
        /// StatusTypeId and does not touch the previous StatusType.
        /// </summary>
        [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
        public StatusType StatusType
        {
            get
            {
                return _StatusType.Entity;
            }
            set
            {
                if (_StatusType.Entity != value)
                {
                    SendPropertyChanging();
                    _StatusType.Entity = value;
                    SendPropertyChanged("StatusType");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Both raisers check for subscribers first, because an event with no handlers is null and
        /// invoking it would throw.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The EntitySet calls this when a link row is added to OfficeToServices. Raising
        /// PropertyChanging records this office as changing before the link's Office is pointed
        /// here. The other attach and detach callbacks below do the same for their sets, and
        /// detaching sets Office to null.
        /// </summary>
        private void attach_OfficeToServices(OfficeToService entity)
        {
            SendPropertyChanging();
            entity.Office = this;
        }

        private void detach_OfficeToServices(OfficeToService entity)
        {
            SendPropertyChanging();
            entity.Office = null;
        }

        private void attach_OfficeToAutoServiceBrands(OfficeToAutoServiceBrand entity)
        {
            SendPropertyChanging();
            entity.Office = this;
        }

        private void detach_OfficeToAutoServiceBrands(OfficeToAutoServiceBrand entity)
        {
            SendPropertyChanging();
            entity.Office = null;
        }

        private void attach_OfficeAutoPartsBrands(OfficeAutoPartsBrand entity)
        {
            SendPropertyChanging();
            entity.Office = this;
        }

        private void detach_OfficeAutoPartsBrands(OfficeAutoPartsBrand entity)
        {
            SendPropertyChanging();
            entity.Office = null;
        }

        private void attach_OfficeServices(OfficeService entity)
        {
            SendPropertyChanging();
            entity.Office = this;
        }

        private void detach_OfficeServices(OfficeService entity)
        {
            SendPropertyChanging();
            entity.Office = null;
        }

        /// <summary>
        /// The insert is queued and submitted at once. SubmitChanges also writes every other
        /// pending change on the shared context. The method returns true whenever SubmitChanges
        /// does not throw; any exception reaches the caller.
        /// </summary>
        public static bool AddOffice(Office office)
        {
LinqHelper.Context.Offices.InsertOnSubmit(office);
            LinqHelper.Context.SubmitChanges();

                return true;


        }
        
        /// <summary>
        /// The office argument is not read. Every change the shared context is tracking is
        /// submitted, so edits are saved only for offices attached to LinqHelper.Context.
        /// </summary>
        public static bool UpdateOffice(Office office)
        {
            LinqHelper.Context.SubmitChanges();
            return true;
        }

        public static bool DeleteOffice(Company company, int officeId)
        {
            // The office is looked up by id, taken out of the company's offices and deleted with its
            // offers (OfficeService rows), and the change is submitted. The result is always true.
            Office office = GetById(officeId);
            company.Offices.Remove(office);
            LinqHelper.Context.Offices.DeleteOnSubmit(office);
            // The office's OfficeServices rows are queued for deletion next to the office itself,
            // so both go out in the single SubmitChanges that follows.
            LinqHelper.Context.OfficeServices.DeleteAllOnSubmit(office.OfficeServices);
            LinqHelper.Context.SubmitChanges();

            return true;
        }
        /// <summary>
        /// SingleOrDefault returns null when no row has this id. Because Id is the primary key, at
        /// most one row can match.
        /// </summary>
        public static Office GetById(int id)
        {
            return LinqHelper.Context.Offices.Where(q => q.Id == id).SingleOrDefault();
        }

        /// <summary>
        /// Returns null without a query when id is 0 or negative, and null when no office has that
        /// id. Title, Email and Site come from the office's Company, City is the city's title, and
        /// the remaining fields come from the office itself.
        /// </summary>
        public static OfficeData Get(int id)
        {

            if (id > 0)
            {
                var office = LinqHelper.Context.Offices.Where(q => q.Id == id).SingleOrDefault();
                if (office == null)
                    return null;
                var o = new OfficeData();
                o.Title = office.Company.Title;
                o.Address = office.Address;
                o.City = office.City.Title;
                o.Email = office.Company.Email;
                o.Phone = office.Phone;
                o.Site = office.Company.Site;
                o.WorkHours = office.Schedule;
                o.Services = new Dictionary<string, string>();
                // Offer rows are taken in the order of their Service's Sorting value. Each row
                // becomes one entry: the service title maps to its brand titles joined with ", ".
                // For example, brands A and B give "A, B", and no brands give an empty string.
                // Dictionary.Add throws ArgumentException if two rows share a service title.
                foreach (var OfficeService in office.OfficeServices.OrderBy(x => x.Service.Sorting).ToList())
                {
                    var k = OfficeService.Service.Title;
                    var v = OfficeService.CarBrands.Select(x => x.Title).ToArray();
                    var f = "";
                    if (v != null)
                    {
                        f = string.Join(", ", v);
                    }
                    o.Services.Add(k, f);
                }
                return o;
                }

            return null;
        }
        /// <summary>
        /// Built on first read over a binding list from OfficeToServices, projected to each row's
        /// Service. Adding a service creates a link only if none exists for that service Id, so
        /// adding it twice is ignored. The new link takes Office_ID from Id at that moment, which
        /// is 0 for an office not yet inserted. Both callbacks set Modified to now, and nothing is
        /// submitted here.
        /// </summary>
        public ListSelector<OfficeToService, Service> Services
        {
            get
            {
                if (_Services == null)
                    _Services = OfficeToServices.GetNewBindingList().AsListSelector<OfficeToService, Service>(od => od.Service,
                        (ods, p) =>
                        {
                            var list = ods.Where(od => od.Service_ID == p.Id);
                            if (list.Count() == 0)
                            {
                                Modified = System.DateTime.Now;
                                ods.Add(new OfficeToService { Office_ID = Id, Service = p});
                            }
                        }, (ods, p) =>
                        {

                            var list = ods.Where(od => od.Service_ID == p.Id);
                            if (list.Count() > 0)
                            {
                                Modified = System.DateTime.Now;
                                // Single throws if two links share this service Id. The add
                                // callback above keeps at most one per Id for links added through
                                // this selector.
                                var od = list.Single();
                                // The delete is queued on the shared context and the link leaves
                                // the list right away. The row is removed from the database on the
                                // next SubmitChanges.
                                LinqHelper.Context.OfficeToServices.DeleteOnSubmit(od);
                                od.SaveRemovingInstruction();
                                ods.Remove(od);
                            }
                        }
                    );

                return _Services;
            }
        }
        /// <summary>
        /// Turns the Id of each item the selector yields into a string.
        /// </summary>
        public string[] ServicesIDs
        {
            get
            {
                return Services.Select(n => n.Id.ToString()).ToArray();
            }
        }
        public string ServicesString
        {
            get
            {
                // Joins with a comma and no space. For example, ids 3 and 7 give "3,7", and an
                // empty selector gives an empty string.
                return String.Join(",", ServicesIDs.ToArray());
            }
        }

        /// <summary>
        /// Works like Services, over OfficeToAutoServiceBrands: links are matched by CarBrand_ID,
        /// and removal queues the delete on the context's OfficeToAutoServiceBrands table.
        /// </summary>
        public ListSelector<OfficeToAutoServiceBrand, CarBrand> AutoServiceBrands
        {
            get
            {
                if (_AutoServiceBrands == null)
                    _AutoServiceBrands = OfficeToAutoServiceBrands.GetNewBindingList().AsListSelector<OfficeToAutoServiceBrand, CarBrand>(od => od.CarBrand,
                        (ods, p) =>
                        {
                            var list = ods.Where(od => od.CarBrand_ID == p.Id);
                            if (list.Count() == 0)
                            {
                                Modified = System.DateTime.Now;
                                ods.Add(new OfficeToAutoServiceBrand { Office_ID = Id, CarBrand = p});
                            }
                        }, (ods, p) =>
                        {

                            var list = ods.Where(od => od.CarBrand_ID == p.Id);
                            if (list.Count() > 0)
                            {
                                Modified = System.DateTime.Now;
                                // Single throws if two links share this brand Id. Adds through
                                // this selector skip a brand that is already linked.
                                var od = list.Single();
                                LinqHelper.Context.OfficeToAutoServiceBrands.DeleteOnSubmit(od);
                                od.SaveRemovingInstruction();
                                ods.Remove(od);
                            }
                        }
                    );

                return _AutoServiceBrands;
            }
        }
        public string[] AutoServiceBrandsIDs
        {
            get
            {
                // Turns the Id of each brand the selector yields into a string.
                return AutoServiceBrands.Select(n => n.Id.ToString()).ToArray();
            }
        }
        public string AutoServiceBrandsString
        {
            get
            {
                // Joins with a comma and no space. An empty selector gives an empty string.
                return String.Join(",", AutoServiceBrandsIDs.ToArray());
            }
        }

        /// <summary>
        /// Works like AutoServiceBrands, over OfficeAutoPartsBrands, and removal queues the delete
        /// on the context's OfficeAutoPartsBrands table.
        /// </summary>
        public ListSelector<OfficeAutoPartsBrand, CarBrand> AutoPartsBrands
        {
            get
            {
                if (_AutoPartsBrands == null)
                    _AutoPartsBrands = OfficeAutoPartsBrands.GetNewBindingList().AsListSelector<OfficeAutoPartsBrand, CarBrand>(od => od.CarBrand,
                        (ods, p) =>
                        {
                            var list = ods.Where(od => od.CarBrand_ID == p.Id);
                            if (list.Count() == 0)
                            {
                                Modified = System.DateTime.Now;
                                ods.Add(new OfficeAutoPartsBrand { Office_ID = Id, CarBrand = p});
                            }
                        }, (ods, p) =>
                        {

                            var list = ods.Where(od => od.CarBrand_ID == p.Id);
                            if (list.Count() > 0)
                            {
                                Modified = System.DateTime.Now;
                                // Single throws if two links share this brand Id. Adds through
                                // this selector prevent such duplicates.
                                var od = list.Single();
                                LinqHelper.Context.OfficeAutoPartsBrands.DeleteOnSubmit(od);
                                od.SaveRemovingInstruction();
                                ods.Remove(od);
                            }
                        }
                    );

                return _AutoPartsBrands;
            }
        }
        public string[] AutoPartsBrandsIDs
        {
            get
            {
                // Turns the Id of each brand the selector yields into a string.
                return AutoPartsBrands.Select(n => n.Id.ToString()).ToArray();
            }
        }
        public string AutoPartsBrandsString
        {
            get
            {
                // Joins with a comma and no space, as the other String properties do.
                return String.Join(",", AutoPartsBrandsIDs.ToArray());
            }
        }

        private void OnLoaded()
        {
        }

        /// <summary>
        /// Defaults are written straight to the fields, so the constructor raises no change events.
        /// The status row is read from LinqHelper.Context with Single, which throws if no
        /// StatusType has the id in Common.Consts.WephSiteStatusId. Creating an Office therefore
        /// always queries the database.
        /// </summary>
        private void OnCreated()
        {
            _Visible = true;
            _Archive = false;
            _StatusTypeId = Common.Consts.WephSiteStatusId;
            _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
        }

        /// <summary>
        /// A decimal view of the same key column. It routes through Id, so change events still
        /// fire. The cast to int drops any fraction (5.9 becomes 5) and throws OverflowException
        /// for values outside the int range.
        /// </summary>
        [Column(Name = "CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID
        {
            get
            {
                return Id;
            }
            set
            {
                Id = (int)value;
            }
        }

        /// <summary>
        /// Passes straight through to Modified, so its equality check and events apply.
        /// </summary>
        [Column(Name = "MODIFIED")]
        public DateTime MODIFIED
        {
            get
            {
                return Modified;
            }
            set
            {
                Modified = value;
            }
        }

        /// <summary>
        /// Passes straight through to Created, so its equality check and events apply.
        /// </summary>
        [Column(Name = "CREATED")]
        public DateTime CREATED
        {
            get
            {
                return Created;
            }
            set
            {
                Created = value;
            }
        }

        /// <summary>
        /// Reads 1 for true and 0 for false. The setter treats only exactly 1 as true, so 2 or 0.5
        /// set Archive to false.
        /// </summary>
        [Column(Name = "ARCHIVE")]
        public decimal ARCHIVE
        {
            get
            {
                return Archive ? 1 : 0;
            }
            set
            {
                Archive = value == 1;
            }
        }

        /// <summary>
        /// Uses the same mapping as ARCHIVE: only exactly 1 sets Visible to true, and any other
        /// value sets it to false.
        /// </summary>
        [Column(Name = "VISIBLE")]
        public decimal VISIBLE
        {
            get
            {
                return Visible ? 1 : 0;
            }
            set
            {
                Visible = value == 1;
            }
        }

    }
}
