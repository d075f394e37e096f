/*
 * Maps one row of a configuration table to a LINQ to SQL entity with change notification, and
 * offers static lookups of configuration values by key. Each mapped setter raises
 * PropertyChanging, stores the new value and raises PropertyChanged, but only when the value
 * actually differs. GetValue reads the ASP.NET cache first and falls back to the database, caching
 * the value with an absolute expiry. GetIntValue and GetBoolValue parse that string and fall back
 * to a caller default. The nested helper classes expose named settings through these lookups, so
 * every read shares the same cache.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Common;
using System.Linq;

[Table(Name = "dbo.CONTENT_357")]
public class SiteConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
{
    /// <summary>
    /// One shared instance with an empty property name is passed to every PropertyChanging event,
    /// so handlers cannot tell which property is about to change.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

    private int _Id;

    private int _StatusTypeId;

    private bool _Visible;

    private bool _Archive;

    private DateTime _Created;

    private DateTime _Modified;

    private int _LastModifiedBy;

    private string _Key;

    private string _Value;

    private Nullable<int> _CacheTime;

    /// <summary>
    /// Holds the related StatusType row; the association below links it through StatusTypeId.
    /// </summary>
    private EntityRef<StatusType> _StatusType;

    public event PropertyChangingEventHandler PropertyChanging;

    public event PropertyChangedEventHandler PropertyChanged;

    public SiteConfiguration()
    {
        // The EntityRef starts empty here, and OnCreated then fills it.
        this._StatusType = default(EntityRef<StatusType>);
        // Defaults are applied after the field initialisation above, so OnCreated can write into
        // _StatusType.
        OnCreated();
    }

    /// <summary>
    /// The database generates this key, and AutoSync.OnInsert copies the new value back into the
    /// object after an insert.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id
    {
        get { return this._Id; }
        set
        {
            // Assigning the current value raises no events, so the entity is not marked as
            // changed.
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
        get { return this._StatusTypeId; }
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

    [Column(Name = "VISIBLE", Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL")]
    public bool Visible
    {
        get { return this._Visible; }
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
        get { return this._Archive; }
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
    public DateTime Created
    {
        get { return this._Created; }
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
    public DateTime Modified
    {
        get { return this._Modified; }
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
        get { return this._LastModifiedBy; }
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

    [Column(Name = "[Ключ]", Storage = "_Key", DbType = "NVarChar(255)")]
    public string Key
    {
        get { return this._Key; }
        set
        {
            if (this._Key != value)
            {
                this.SendPropertyChanging();
                this._Key = value;
                this.SendPropertyChanged("Key");
            }
        }
    }

    [Column(Name = "[Значение]", Storage = "_Value", DbType = "NVarChar(255)")]
    public string Value
    {
        get { return this._Value; }
        set
        {
            if (this._Value != value)
            {
                this.SendPropertyChanging();
                this._Value = value;
                this.SendPropertyChanged("Value");
            }
        }
    }

    [Column(Name = "[Время хранения в кэше]", Storage = "_CacheTime", DbType = "Decimal(38,0)")]
    public Nullable<int> CacheTime
    {
        get { return this._CacheTime; }
        set
        {
            if (this._CacheTime != value)
            {
                this.SendPropertyChanging();
                this._CacheTime = value;
                this.SendPropertyChanged("CacheTime");
            }
        }
    }

    /// <summary>
    /// IsForeignKey marks this side as the owner of the StatusTypeId key; the setter swaps only the
    /// referenced entity through the EntityRef.
    /// </summary>
    [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
    public StatusType StatusType
    {
        get { return this._StatusType.Entity; }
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
    /// This is called before every field assignment so listeners can capture the old state; the
    /// order relative to SendPropertyChanged matters.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
        if (this.PropertyChanging != null)
        {
            this.PropertyChanging(this, emptyChangingEventArgs);
        }
    }

    protected virtual void SendPropertyChanged(string propertyName)
    {
        if (this.PropertyChanged != null)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    #region ExtraMethods
    /// <summary>
    /// Время кеширования по умолчанию
    /// </summary>
    public const int DEFAULT_CACHE_TIME = 20;

    private void OnLoaded()
    {
    }

    /// <summary>
    /// This runs from the constructor and writes the fields directly, so no change events fire for
    /// these defaults. It queries the status types through the shared context, so constructing an
    /// entity needs exactly one row whose Id equals the constant; otherwise Single throws.
    /// </summary>
    private void OnCreated()
    {
        this._Visible = true;
        this._Archive = false;
        this._StatusTypeId = Common.Consts.WephSiteStatusId;
        this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }

    #region SimpleDataTypes

    /// <summary>
    /// This exposes the same column as Id in its database decimal form. A setter value with a
    /// fraction, such as 5.7, is truncated to 5 by the int cast.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID {
        get { return this.Id; }
        set { this.Id = (int)value; }
    }

    [Column(Name = "MODIFIED")]
    public DateTime MODIFIED {
        get { return this.Modified; }
        set { this.Modified = value; }
    }

    [Column(Name = "CREATED")]
    public DateTime CREATED {
        get { return this.Created; }
        set { this.Created = value; }
    }

    [Column(Name = "ARCHIVE")]
    public decimal ARCHIVE {
        // Getter example: Archive true gives 1 and false gives 0.
        get { return this.Archive ? 1 : 0; }
        // Only exactly 1 maps to true. Values such as 0, 2 or 0.5 all map to false.
        set { this.Archive = value == 1 ? true : false; }
    }

    [Column(Name = "VISIBLE")]
    public decimal VISIBLE {
        get { return this.Visible ? 1 : 0; }
        // This uses the same one-only rule as ARCHIVE.
        set { this.Visible = value == 1 ? true : false; }
    }
    #endregion


    #region СПЕЦЫФИЧЕСКАЯ ЛОГИКА

    /// <summary>
    /// Возвращает значение конфигурационной записи БД
    /// </summary>
    /// <param name="key">ключ записи</param>
    /// <returns>значение в виде строки</returns>
    public static string GetValue(string key)
    {
        // Cache entries are stored under the key string exactly as passed, while the database
        // match below ignores case. So "Foo" and "foo" find the same row but are cached
        // separately.
        if (HttpContext.Current.Cache[key] != null)
            return HttpContext.Current.Cache[key].ToString();
        else
        {
            // Single throws if no row matches the key, or if several rows match it ignoring case.
            var rec = LinqHelper.Context.SiteConfigurations.Single(x => x.Key.ToLower() == key.ToLower());
            // Example: a null CacheTime gives 20 minutes; a stored 0 gives 0, which disables
            // caching for that key.
            var cacheTime = !rec.CacheTime.HasValue ? DEFAULT_CACHE_TIME : rec.CacheTime.Value;
            // Null values and non-positive times are never cached, so those keys reach the
            // database on every call.
            if (cacheTime > 0 && rec.Value != null)
            {
                // The expiry is absolute, counted from the first read, so a value changed in the
                // database can stay stale for up to cacheTime minutes.
                HttpContext.Current.Cache.Insert(key, rec.Value, null, System.DateTime.Now.AddMinutes(cacheTime), System.Web.Caching.Cache.NoSlidingExpiration);
            }
            return rec.Value;
        }
    }

    /// <summary>
    /// Возвращает значение конфигурационной записи в виде целочисленного
    /// </summary>
    /// <param name="key">ключ записи</param>
    /// <param name="defaultValue">значение по умолчанию</param>
    /// <returns>значение в виде целочисленного</returns>
    public static int GetIntValue(string key, int defaultValue)
    {
        string val = GetValue(key);
        int result;
        // A null value or text such as "abc" fails to parse, which logs a warning and returns
        // defaultValue. " 42 " parses as 42.
        if (int.TryParse(val, out result))
            return result;
        else
        {
            Logger.WriteLog(string.Format("Ошибка конвертации значения по ключу [{0}] ", key), LogType.Warning);
            return defaultValue;
        }
    }

    /// <summary>
    /// Возвращает значение конфигурационной записи в виде логического
    /// </summary>
    /// <param name="key">ключ записи</param>
    /// <param name="defaultValue">значение по умолчанию</param>
    /// <returns>значение в виде логического</returns>
    public static bool GetBoolValue(string key, bool defaultValue)
    {
        string val = GetValue(key);
        bool result;
        // bool.TryParse accepts only true or false in any letter case, with surrounding whitespace
        // allowed. A stored "1" or "yes" falls back to defaultValue with a warning.
        if (bool.TryParse(val, out result))
            return result;
        else
        {
            Logger.WriteLog(string.Format("Ошибка конвертации значения по ключу [{0}] ", key), LogType.Warning);
            return defaultValue;
        }
    }

    #endregion

    #region КЛАССЫ-ХЕЛПЕРЫ
    public class Authorization
    {
        /// <summary>
        /// Период ожидания активации учетной записи, в часах
        /// </summary>
        public static int ActivationPeriod
        {
            // Each read goes through GetValue, so a changed value appears only after the cached
            // entry expires.
            get { return GetIntValue("ActivationPeriod", 24); }
        }
    }

    /// <summary>
    /// Права аккаунтов в Про-гараже
    /// </summary>
    public class GarageProAccountPermissions
    {
        /// <summary>
        /// Может ли пользователь Про-гаража изменять банк краски автомобиля
        /// </summary>
        public static bool ColorOnlyForPro
        {
            // When the key's value is missing or unparseable, the result is false.
            get { return GetBoolValue("GarageCarChangeColorOnlyForProUsers", false); }
        }

        /// <summary>
        /// Может ли пользователь Про-гаража добавлять аэрографию к автомобилю
        /// </summary>
        public static bool AeroOnlyForPro
        {
            // This defaults to true, unlike ColorOnlyForPro, when the value cannot be read as a
            // bool.
            get { return GetBoolValue("GarageCarAerographyOnlyForProUsers", true); }
        }
    }
    /// <summary>
    /// Настройки
    /// </summary>
    public class ServiceBook
    {
        #region Сервисная книжка
        /// <summary>
        /// Картинка автомобиля по умолчанию
        /// </summary>
        public static string DefaultUserCarImage
        {
            // The raw string is returned without parsing, so this yields null when the record's
            // value is null.
            get { return GetValue("DefaultUserCarImage"); }
        }
        #endregion
    }
    #endregion

    #endregion
}
