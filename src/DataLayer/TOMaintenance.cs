/*
 * Maps one row of the dbo.CONTENT_314_LIVE table as a LINQ to SQL entity that raises change events
 * before and after every column or association write. It keeps both ends of its associations in
 * sync: a service book it belongs to, plus two child sets whose attach and detach callbacks point
 * each child back at this instance. Static helpers and the lazily built WorkDetails selector query
 * or change data through the shared LinqHelper.Context. They pick the maintenance entry that
 * matches a car's mileage, clone an entry at a new mileage, and link or unlink work details.
 * Changes made there are only queued on the context until it is submitted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Globalization;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DataLayer
{
    [Table(Name = "dbo.CONTENT_314_LIVE")]
    public class TOMaintenance : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every instance; SendPropertyChanging always reports an empty property name, so
        /// listeners learn only that something is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;
        private int _StatusTypeId;
        private bool _Visible;
        private bool _Archive;
        private DateTime _Created;
        private DateTime _Modified;
        private int _LastModifiedBy;
        private int? _ServiceBook;
        private string _Name;
        private int? _MileageKm;
        private int? _PriceRubl;
        private int? _Sort;
        private EntityRef<ServiceBook> _ServiceBook1;
        private EntitySet<MaintenanceToWorkDetail> _MaintenanceToWorkDetails;
        private EntitySet<TOMaintenanceUser> _TOMaintenancesUser;
        private EntityRef<StatusType> _StatusType;

        public TOMaintenance()
        {
            _ServiceBook1 = default(EntityRef<ServiceBook>);
            // The attach and detach callbacks run whenever an item enters or leaves the set, so
            // each child's back reference follows the collection.
            _MaintenanceToWorkDetails = new EntitySet<MaintenanceToWorkDetail>(new Action<MaintenanceToWorkDetail>(attach_MaintenanceToWorkDetails), new Action<MaintenanceToWorkDetail>(detach_MaintenanceToWorkDetails));
            _TOMaintenancesUser = new EntitySet<TOMaintenanceUser>(new Action<TOMaintenanceUser>(attach_TOMaintenancesUser), new Action<TOMaintenanceUser>(detach_TOMaintenancesUser));
            _StatusType = default(EntityRef<StatusType>);
            // OnCreated runs last, after the sets exist, and it queries the database context, so
            // constructing an instance needs a reachable context.
            OnCreated();
        }

        /// <summary>
        /// The database generates the key on insert and AutoSync copies it back, so a new instance
        /// keeps Id 0 until the context is submitted.
        /// </summary>
        [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get { return _Id; }
            set
            {
                // Each setter compares first, so assigning the current value raises neither event.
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
            get { return _StatusTypeId; }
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

        [Column(Name = "VISIBLE", Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL")]
        public bool Visible
        {
            get { return _Visible; }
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
            get { return _Archive; }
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
            get { return _Created; }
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
            get { return _Modified; }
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
            get { return _LastModifiedBy; }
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

        [Column(Name = "[Сервисная книжка]", Storage = "_ServiceBook", DbType = "Decimal(18,0)")]
        public int? ServiceBook_ID
        {
            get { return _ServiceBook; }
            set
            {
                if (_ServiceBook != value)
                {
                    SendPropertyChanging();
                    _ServiceBook = value;
                    SendPropertyChanged("ServiceBook_ID");
                }
            }
        }

        [Column(Name = "[Название]", Storage = "_Name", DbType = "NVarChar(255)")]
        public string Name
        {
            get { return _Name; }
            set
            {
                if (_Name != value)
                {
                    SendPropertyChanging();
                    _Name = value;
                    SendPropertyChanged("Name");
                }
            }
        }

        [Column(Name = "[Пробег км]", Storage = "_MileageKm", DbType = "Decimal(38,0)")]
        public int? MileageKm
        {
            get { return _MileageKm; }
            set
            {
                if (_MileageKm != value)
                {
                    SendPropertyChanging();
                    _MileageKm = value;
                    SendPropertyChanged("MileageKm");
                }
            }
        }

        [Column(Name = "[Стоимость руб]", Storage = "_PriceRubl", DbType = "Decimal(38,0)")]
        public int? PriceRubl
        {
            get { return _PriceRubl; }
            set
            {
                if (_PriceRubl != value)
                {
                    SendPropertyChanging();
                    _PriceRubl = value;
                    SendPropertyChanged("PriceRubl");
                }
            }
        }

        [Column(Name = "[Сортировка]", Storage = "_Sort", DbType = "Decimal(38,0)")]
        public int? Sort
        {
            get { return _Sort; }
            set
            {
                if (_Sort != value)
                {
                    SendPropertyChanging();
                    _Sort = value;
                    SendPropertyChanged("Sort");
                }
            }
        }

        /// <summary>
        /// Setting this keeps the key column ServiceBook_ID and the book's TOMaintenances
        /// collection consistent with the chosen book.
        /// </summary>
        [Association(Name = "ServiceBook_TOMaintenance", Storage = "_ServiceBook1", ThisKey = "ServiceBook_ID", OtherKey = "Id", IsForeignKey = true)]
        public ServiceBook ServiceBook
        {
            get { return _ServiceBook1.Entity; }
            set
            {
                ServiceBook previousValue = _ServiceBook1.Entity;
                // The HasLoadedOrAssignedValue test lets the first assignment go through even when
                // it equals the default null, so the reference is marked as assigned.
                if (previousValue != value || !_ServiceBook1.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before Remove, so anything that re-enters this
                        // setter from the old book's collection finds the link already gone.
                        _ServiceBook1.Entity = null;
                        previousValue.TOMaintenances.Remove(this);
                    }
                    _ServiceBook1.Entity = value;
                    if (value != null)
                    {
                        value.TOMaintenances.Add(this);
                        _ServiceBook = value.Id;
                    }
                    else
                    {
                        // Clearing the book also nulls the key, so the row is saved with no book.
                        _ServiceBook = default(int?);
                    }
                    SendPropertyChanged("ServiceBook");
                }
            }
        }

        [Association(Name = "TOMaintenance_23", Storage = "_MaintenanceToWorkDetails", ThisKey = "Id", OtherKey = "TOMaintenance_ID")]
        public EntitySet<MaintenanceToWorkDetail> MaintenanceToWorkDetails
        {
            get { return _MaintenanceToWorkDetails; }
            // Assign replaces the set's contents, and each added or removed item goes through the
            // attach and detach callbacks below.
            set { _MaintenanceToWorkDetails.Assign(value); }
        }

        [Association(Name = "Maintenance_TOMaintenanceUser", Storage = "_TOMaintenancesUser", ThisKey = "Id", OtherKey = "Maintenance_ID")]
        public EntitySet<TOMaintenanceUser> TOMaintenancesUser
        {
            get { return _TOMaintenancesUser; }
            set { _TOMaintenancesUser.Assign(value); }
        }

        [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
        public StatusType StatusType
        {
            get { return _StatusType.Entity; }
            set
            {
                // Only the reference changes here; StatusTypeId is not touched by this setter.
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

        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Called by the EntitySet when a detail is added, so Add on the collection also sets the
        /// detail's TOMaintenance to this instance.
        /// </summary>
        private void attach_MaintenanceToWorkDetails(MaintenanceToWorkDetail entity)
        {
            SendPropertyChanging();
            entity.TOMaintenance = this;
        }

        private void detach_MaintenanceToWorkDetails(MaintenanceToWorkDetail entity)
        {
            SendPropertyChanging();
            entity.TOMaintenance = null;
        }

        private void attach_TOMaintenancesUser(TOMaintenanceUser entity)
        {
            SendPropertyChanging();
            entity.Maintenance = this;
        }

        private void detach_TOMaintenancesUser(TOMaintenanceUser entity)
        {
            SendPropertyChanging();
            entity.Maintenance = null;
        }

        /// <summary>
        /// Returns null when no row has this id or when its mileage is null; Id is the primary key,
        /// so SingleOrDefault finds at most one row.
        /// </summary>
        public static int? GetMaintenanceMileage(int id)
        {
            return LinqHelper.Context.TOMaintenances.Where(item=>item.Id==id).Select(item=>item.MileageKm).SingleOrDefault();
        }

        public TOMaintenanceUser GetTOMaintenanceUser(int userCarId)
        {
            // Searches the already loaded child set; it returns null when the car has no record
            // and throws when the car has more than one.
            return TOMaintenancesUser.Where(item => item.UserCar_ID == userCarId).SingleOrDefault();
        }

        /// <summary>
        /// Последнее ТО по сервизной книжке
        /// </summary>
        public static int GetLastMaintanceId(ServiceBook serviceBook, int userCar)
        {
            // A non-positive car id short-circuits to 0, the same value returned when nothing
            // matches.
            if (userCar <= 0 )
                return 0;

            var userTO = TOMaintenanceUser.GetLastMaintenanceByCarId(userCar);

            if (userTO != null)  // Если уже есть ТО, то ориентируемся на последнее из них +, например, 4000 
            {
                // Example: last recorded mileage 10000 and MaintenancesPriorityKm 5000 give 15000,
                // and a missing value on either side counts as 0.
                var mileageOnNextTO = (userTO.MileageKm.HasValue ? userTO.MileageKm.Value : 0) + (serviceBook.MaintenancesPriorityKm.HasValue ? serviceBook.MaintenancesPriorityKm.Value : 0);
                // Takes the entry with the largest MileageKm not above the target, e.g. entries at
                // 10000, 15000 and 20000 with target 15000 pick the 15000 one. Entries with null
                // mileage never pass the filter, and no match yields 0.
                var lastMaint = serviceBook.TOMaintenances.Where(item => item.MileageKm <= mileageOnNextTO).OrderByDescending(item => item.MileageKm).Select(item => item.Id).FirstOrDefault();
                return lastMaint;
            }
            else
            {
                // если ещё нет ТО, то ориентируемся на пробег машины
                UserCar userCarElement=UserCar.GetByID(userCar);
                // A car id with no car record also gives 0.
                if (userCarElement != null)
                {
                    var maintanceId=serviceBook.TOMaintenances.Where(item => item.MileageKm <= userCarElement.MileageKmCurrent)
                                              .OrderByDescending(item=>item.MileageKm)
                                              .Select(item=>item.Id).FirstOrDefault();
                    return maintanceId;
                }
                else
                {
                    return 0; 
                }
            }
        }

        public void Copy(int mileageKm) {
            // Divides as decimal before flooring, e.g. 15500 becomes 15.5, then 15, which is used
            // both in the name and as Sort; -500 floors to -1.
            int index = Convert.ToInt32(Math.Floor(mileageKm/1000M));
            TOMaintenance item = new TOMaintenance
                                      {
                                          Name = String.Format(CultureInfo.InvariantCulture, "ТО-{0}", index),
                                          MileageKm = mileageKm,
                                          Sort = index
                                      };
            // Assigning through the ServiceBook property also adds the copy to that book's
            // TOMaintenances and sets its key.
            item.ServiceBook = ServiceBook;
            // The copy is only queued for insert, so it has no database Id until the context is
            // submitted.
            LinqHelper.Context.TOMaintenances.InsertOnSubmit(item);

            // The new entry gets the same work details as this one, added through its own
            // selector.
            item.WorkDetails.Add(WorkDetails);
        }

        /// <summary>
        /// Built on first read and cached for the object's lifetime, so later reads reuse the same
        /// selector and its delegates.
        /// </summary>
        ListSelector<MaintenanceToWorkDetail, TOWorkDetail> _WorkDetails = null;
        public ListSelector<MaintenanceToWorkDetail, TOWorkDetail> WorkDetails
        {
            get {
                if (_WorkDetails == null)
                    _WorkDetails = this.MaintenanceToWorkDetails.GetNewBindingList().AsListSelector<MaintenanceToWorkDetail, TOWorkDetail>(
                        od => od.TOWorkDetail, 
                        (ods, p) => {
                            // The add delegate links a work detail only when no link to it exists
                            // yet, so adding an already linked detail changes nothing, including
                            // Modified.
                            var ps = ods.Where(od => od.TOWorkDetail_ID == p.Id);
                            if (ps.Count() == 0)
                            {
                                Modified = DateTime.Now;
                                // The link stores this.Id, which is still 0 for an entry not yet
                                // submitted.
                                ods.Add(new MaintenanceToWorkDetail { TOMaintenance_ID = this.Id, TOWorkDetail = p });
                            }
                        },
                        (ods, p) => {
                            // The remove delegate does nothing when the detail is not linked. It
                            // throws from Single when the detail is linked more than once.
                            var ps = ods.Where(od => od.TOWorkDetail_ID == p.Id);
                            if (ps.Count() > 0)
                            {
                                Modified = DateTime.Now;
                                var mtwd = ps.Single();
                                // The link row is queued for deletion on the context and also
                                // removed from the bound list, so the list and the pending delete
                                // agree.
                                LinqHelper.Context.MaintenanceToWorkDetails.DeleteOnSubmit(mtwd);
                                mtwd.SaveRemovingInstruction();
                                ods.Remove(mtwd);
                            }
                        }
                        );
                    return _WorkDetails;
            }
        }

        public string[] WorkDetailsIDs
        {
            // Gives the ids of the linked work details, not of the link rows, in list order.
            get { return WorkDetails.Select(n => n.Id.ToString()).ToArray(); }
        }

        public string WorkDetailsString
        {
            // Example: linked details 3 and 7 give "3,7"; no details give an empty string.
            get{ return String.Join(",", WorkDetailsIDs.ToArray()); }
        }

        private void OnLoaded() {}

        private void OnCreated()
        {
            // Defaults are written to the fields directly, so a new instance raises no change
            // events for them.
            _Visible = true;
            _Archive = false;

            _StatusTypeId = Common.Consts.WephSiteStatusId;
            // Single throws unless exactly one status row has this id, which would make the
            // constructor fail.
            _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
        }

        /// <summary>
        /// These upper-case properties read and write through the typed properties, so they go
        /// through the same comparisons and events.
        /// </summary>
        [Column(Name = "CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID
        {
            get { return Id; }
            // The explicit decimal-to-int cast drops any fraction and throws OverflowException
            // when the value is out of int range.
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
            get { return Archive ? 1 : 0; }
            // Only exactly 1 maps to true; 0, 2 or any other value sets Archive to false.
            set { Archive = value == 1; }
        }

        [Column(Name = "VISIBLE")]
        public decimal VISIBLE
        {
            get { return Visible ? 1 : 0; }
            // Uses the same mapping as ARCHIVE: Visible becomes true only for exactly 1.
            set { Visible = value == 1; }
        }
    }
}
