/*
 * Maps one row of the dbo.CONTENT_326_LIVE table to a LINQ to SQL entity that raises change
 * notifications, holds foreign-key references to a fuel type and a status, and owns child sets of
 * model links, user cars and service book links. Every mapped setter raises PropertyChanging
 * before the write and PropertyChanged after it, so the DataContext's change tracker can record
 * original values. The constructor wires each child set's attach and detach callbacks and then
 * runs OnCreated, which writes defaults straight into fields. A second group of decimal-typed
 * properties exposes the same key, date and flag columns by converting to and from the typed ones.
 * CarModel wraps the engine-to-model link rows as a cached selector whose callbacks create link
 * rows or queue them for deletion, and the static helpers read distinct capacities, powers and
 * matching engines for one car model through LinqHelper.Context.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using QPModel.Data;

namespace DataLayer
{
    [Table(Name = "dbo.CONTENT_326_LIVE")]
    public partial class Engine : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is reused for every changing event, so
        /// PropertyChanging never says which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _StatusTypeId;

        private bool _Visible;

        private bool _Archive;

        private DateTime _Created;

        private DateTime _Modified;

        private int _LastModifiedBy;

        private int? _CapacityMl;

        private int? _PowerHp;

        private int? _FuelType;

        /// <summary>
        /// Holds the FuelType entity itself, while _FuelType above holds its key; the FuelType
        /// setter keeps the two in step.
        /// </summary>
        private EntityRef<FuelType> _FuelType1;

        private EntitySet<EngineToModel> _EngineToModels;

        private EntitySet<UserCar> _UserCars;

        private EntitySet<ServiceBookLink> _ServiceBookLinks;

        private EntityRef<StatusType> _StatusType;

        partial void OnLoaded();
        partial void OnCreated();

        /// <summary>
        /// _StatusType is reset to default before OnCreated runs, so the status that OnCreated
        /// loads is the value that remains.
        /// </summary>
        public Engine()
        {
            _FuelType1 = default(EntityRef<FuelType>);
            // The attach and detach callbacks fire whenever an item enters or leaves the set,
            // keeping each child's Engine back-reference pointing at this instance or cleared.
            _EngineToModels = new EntitySet<EngineToModel>(new Action<EngineToModel>(attach_EngineToModels), new Action<EngineToModel>(detach_EngineToModels));
            _UserCars = new EntitySet<UserCar>(new Action<UserCar>(attach_UserCars), new Action<UserCar>(detach_UserCars));
            _ServiceBookLinks = new EntitySet<ServiceBookLink>(new Action<ServiceBookLink>(attach_ServiceBookLinks), new Action<ServiceBookLink>(detach_ServiceBookLinks));
            _StatusType = default(EntityRef<StatusType>);
            OnCreated();
        }

        /// <summary>
        /// Like every mapped setter below, this one returns early when the value is unchanged, so
        /// assigning the same value raises no events and does not mark the row dirty.
        /// </summary>
        [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id != value)
                {
                    // The changing event must fire before the field is written, so the change
                    // tracker can still read the old value.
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

        /// <summary>
        /// Nullable: a null capacity never equals any int passed to the static filters, so those
        /// engines drop out of capacity and power lookups.
        /// </summary>
        [Column(Name = "[Объем двигателя Мл]", Storage = "_CapacityMl", DbType = "Decimal(38,0)")]
        public int? CapacityMl
        {
            get { return _CapacityMl; }
            set
            {
                if (_CapacityMl != value)
                {
                    SendPropertyChanging();
                    _CapacityMl = value;
                    SendPropertyChanged("CapacityMl");
                }
            }
        }

        [Column(Name = "[Мощность двигателя Лс]", Storage = "_PowerHp", DbType = "Decimal(38,0)")]
        public int? PowerHp
        {
            get { return _PowerHp; }
            set
            {
                if (_PowerHp != value)
                {
                    SendPropertyChanging();
                    _PowerHp = value;
                    SendPropertyChanged("PowerHp");
                }
            }
        }

        [Column(Name = "[Тип топлива]", Storage = "_FuelType", DbType = "Decimal(18,0)")]
        public int? FuelType_ID
        {
            get { return _FuelType; }
            set
            {
                if (_FuelType != value)
                {
                    SendPropertyChanging();
                    _FuelType = value;
                    SendPropertyChanged("FuelType_ID");
                }
            }
        }

        /// <summary>
        /// Setting the reference also moves this engine between the Engines collections of the old
        /// and new fuel types and copies the new key into _FuelType. For example, switching from
        /// fuel type 2 to 3 removes it from type 2's Engines, adds it to type 3's, and sets
        /// _FuelType to 3.
        /// </summary>
        [Association(Name = "FuelType_Engine", Storage = "_FuelType1", ThisKey = "FuelType_ID", OtherKey = "Id", IsForeignKey = true)]
        public FuelType FuelType
        {
            get { return _FuelType1.Entity; }
            set
            {
                FuelType previousValue = _FuelType1.Entity;
                // HasLoadedOrAssignedValue is false until the reference is first loaded or
                // assigned, so even a first assignment of null runs the body.
                if (previousValue != value || !_FuelType1.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before Remove, so any callback that Remove
                        // triggers sees no current fuel type.
                        _FuelType1.Entity = null;
                        previousValue.Engines.Remove(this);
                    }
                    _FuelType1.Entity = value;
                    if (value != null)
                    {
                        value.Engines.Add(this);
                        // The key is written to the field directly, so no separate FuelType_ID
                        // event fires; the FuelType event covers it.
                        _FuelType = value.Id;
                    }
                    else
                    {
                        _FuelType = default(int?);
                    }
                    SendPropertyChanged("FuelType");
                }
            }
        }

        [Association(Name = "Engine_31", Storage = "_EngineToModels", ThisKey = "Id", OtherKey = "Engine_ID")]
        public EntitySet<EngineToModel> EngineToModels
        {
            get { return _EngineToModels; }
            // Assign replaces the set's contents with the given items, and the attach and detach
            // callbacks run for the items that enter or leave.
            set { _EngineToModels.Assign(value); }
        }

        [Association(Name = "Engine_UserCar", Storage = "_UserCars", ThisKey = "Id", OtherKey = "Engine_ID")]
        public EntitySet<UserCar> UserCars
        {
            get { return _UserCars; }
            set { _UserCars.Assign(value); }
        }

        [Association(Name = "Engine_ServiceBookLink", Storage = "_ServiceBookLinks", ThisKey = "Id", OtherKey = "Engine_ID")]
        public EntitySet<ServiceBookLink> ServiceBookLinks
        {
            get { return _ServiceBookLinks; }
            set { _ServiceBookLinks.Assign(value); }
        }

        /// <summary>
        /// Only the reference changes here; StatusTypeId is not touched by this setter.
        /// </summary>
        [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
        public StatusType StatusType
        {
            get { return _StatusType.Entity; }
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

        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The changing event fires before the back-reference is set, so this engine is marked as
        /// modified when a child is added to its set.
        /// </summary>
        private void attach_EngineToModels(EngineToModel entity)
        {
            SendPropertyChanging();
            entity.Engine = this;
        }

        private void detach_EngineToModels(EngineToModel entity)
        {
            SendPropertyChanging();
            entity.Engine = null;
        }

        private void attach_UserCars(UserCar entity)
        {
            SendPropertyChanging();
            entity.Engine = this;
        }

        private void detach_UserCars(UserCar entity)
        {
            SendPropertyChanging();
            entity.Engine = null;
        }

        private void attach_ServiceBookLinks(ServiceBookLink entity)
        {
            SendPropertyChanging();
            entity.Engine = this;
        }

        private void detach_ServiceBookLinks(ServiceBookLink entity)
        {
            SendPropertyChanging();
            entity.Engine = null;
        }
    }

    public partial class Engine
    {
        partial void OnLoaded()
        {
        }

        partial void OnCreated()
        {
            // These defaults are written to fields rather than through the setters, so a freshly
            // built engine raises no change events.
            _Visible = true;
            _Archive = false;

            _lastModifiedByPlaceholderGuard();
            // The status key and entity are both set so that StatusTypeId and StatusType agree
            // from the start.
            _StatusTypeId = Common.Consts.WephSiteStatusId;
            // Single throws unless exactly one status row has this id, so constructing an Engine
            // needs a reachable LinqHelper.Context that contains that row.
            _StatusType.Entity = (from n in LinqHelper.Context.StatusTypes where n.Id == _StatusTypeId select n).Single();
        }

        private void _lastModifiedByPlaceholderGuard()
        {
            // A new engine has no editor yet, so the NOT NULL LAST_MODIFIED_BY column holds the
            // placeholder 0, the default every other entity keeps. PackEngine never sends it to
            // the CMS. Written straight to the field, like the other defaults, so no change
            // events fire.
            _LastModifiedBy = 0;
        }

        /// <summary>
        /// Exposes the same column as Id, typed as decimal. The setter casts to int, which drops
        /// any fraction (12.7 becomes 12) and throws OverflowException when the value is outside
        /// the int range.
        /// </summary>
        [Column(Name = "CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID
        {
            get { return Id; }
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

        /// <summary>
        /// Exposes the bool Archive as 1 or 0. When setting, only exactly 1 means true; 0, 2 or 0.5
        /// all give false.
        /// </summary>
        [Column(Name = "ARCHIVE")]
        public decimal ARCHIVE
        {
            get { return Archive ? 1 : 0; }
            set { Archive = value == 1; }
        }

        [Column(Name = "VISIBLE")]
        public decimal VISIBLE
        {
            get { return Visible ? 1 : 0; }
            set { Visible = value == 1; }
        }
    }

    public partial class Engine
    {
        /// <summary>
        /// Stays null until CarModel is first read and is then built once and reused.
        /// </summary>
        private ListSelector<EngineToModel, CarModel> _CarModel = null;

        public ListSelector<EngineToModel, CarModel> CarModel
        {
            get
            {
                // The selector is built over a binding list from EngineToModels and projects each
                // link row to its CarModel.
                if (_CarModel == null)
                    _CarModel = EngineToModels.GetNewBindingList().AsListSelector<EngineToModel, CarModel>(
                         od => od.CarModel,
                        (ods, p) =>
                        {
                            // Counts existing links to this model so a link is added only when
                            // none exists; adding a model that is already linked does nothing and
                            // leaves Modified unchanged.
                            var cnt = ods.Where(od => od.CarModel_ID == p.Id).Count();
                            if (cnt == 0)
                            {
                                Modified = DateTime.Now;
                                // The new link carries both Engine_ID and the CarModel reference,
                                // so it is tied to this engine and to the model as soon as it is
                                // added.
                                ods.Add(new EngineToModel { Engine_ID = Id, CarModel = p });
                            }
                        },
                        (ods, p) =>
                        {
                            var od = ods.Where(od1 => od1.CarModel_ID == p.Id);
                            // Removing a model with no link does nothing. Single throws if more
                            // than one link row points at the same model.
                            if (od.Count() > 0)
                            {
                                Modified = DateTime.Now;
                                var entity = od.Single();
                                // The delete is queued in the context first, then
                                // SaveRemovingInstruction runs on the row, and only then is the
                                // row dropped from the binding list.
                                LinqHelper.Context.EngineToModels.DeleteOnSubmit(entity);
                                entity.SaveRemovingInstruction();
                                ods.Remove(entity);
                            }
                        });
                return _CarModel;
            }
        }

        /// <summary>
        /// Each linked model's Id as a string, in the order the selector yields them.
        /// </summary>
        public string[] CarModelIDs
        {
            get
            {
                return CarModel.Select(n => n.Id.ToString()).ToArray();
            }
        }

        public string CarModelString
        {
            get
            {
                // For models 5 and 9 this gives "5,9"; with no links it gives an empty string.
                return string.Join(",", CarModelIDs.ToArray());
            }
        }
    }

    public partial class Engine
    {
        public static List<int?> GetCapacities()
        {
            // Grouping by CapacityMl and keeping each key yields the distinct capacities across
            // all engines, including a null key when any engine has no capacity. No ordering is
            // applied.
            return LinqHelper.Context.Engines.GroupBy(eng => eng.CapacityMl).Select(capGroup => capGroup.Key).ToList();
        }

        /// <summary>
        /// Distinct capacities among the Engines of the object that Model.GetCarModelsByID returns
        /// for mod_id.
        /// </summary>
        public static List<int?> GetCapacitiesByModelId(int mod_id)
        {
            return Model
                .GetCarModelsByID(mod_id)
                .Engines
                .GroupBy(eng => eng.CapacityMl)
                .Select(capGroup => capGroup.Key)
                .ToList();
        }

        public static List<int?> GetPowersByModelIdAndCapacity(int mod_id, int cap)
        {
            // Filters that model's engines to the given capacity and returns their distinct
            // PowerHp values, which can include null.
            return Model
                .GetCarModelsByID(mod_id)
                .Engines
                .Where(eng => eng.CapacityMl == cap)
                .GroupBy(eng => eng.PowerHp)
                .Select(powGroup => powGroup.Key)
                .ToList();
        }

        /// <summary>
        /// Returns every engine of the model with exactly this capacity and power, or an empty list
        /// when none match.
        /// </summary>
        public static List<Engine> GetEnginesByModelIdAndCapacityAndPower(int mod_id, int cap, int pow)
        {
            return Model
                .GetCarModelsByID(mod_id)
                .Engines
                .Where(e => e.CapacityMl == cap && e.PowerHp == pow)
                .OrderBy(e => e.CapacityMl)
                .ToList();
        }

        /// <summary>
        /// Adds the fuel key to the same filter and returns the first match, or null when none
        /// match.
        /// </summary>
        public static Engine GetEngineByModelIdAndCapacityAndPowerAndFuel(int mod_id, int cap, int pow, int fuel_id)
        {
            return Model
                .GetCarModelsByID(mod_id)
                .Engines
                .Where(e => e.CapacityMl == cap && e.PowerHp == pow && e.FuelType_ID == fuel_id)
                .OrderBy(e => e.CapacityMl)
                .FirstOrDefault();
        }

        /// <summary>
        /// Requires CapacityMl and FuelType to be set: .Value on a null capacity throws, and so
        /// does reading Name from a null fuel type. Millilitres are divided by 1000 and formatted
        /// with "0.#", so 1598 becomes 1.598 and prints as "1.6". With 110 horsepower the result
        /// starts "1.6 л (110 лс), " followed by the fuel type name.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} л ({1} лс), {2}",
                ((decimal)CapacityMl.Value / 1000).ToString("0.#"),
                PowerHp,
                FuelType.Name);
        }
    }
}
