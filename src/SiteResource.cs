/*
 * A LINQ to SQL entity for rows of a key/text resource table, with per-row cache lifetimes, plus
 * static lookups that read a resource's text by key through the ASP.NET cache. Every mapped setter
 * raises change-tracking events around the write so a DataContext can detect edits. A new instance
 * gets default flags and a status loaded from LinqHelper.Context while it is being constructed, so
 * construction needs that context to be usable. The nested Authorization class exposes named
 * resources, and each of them goes through GetValue.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Web;

using Common;


[Table(Name = "dbo.CONTENT_355")]
public class SiteResource : INotifyPropertyChanging, INotifyPropertyChanged
{
    public const int DEFAULT_CACHE_TIME = 20;//минут кэширования, если кэширование не определено в элементе содержимого

    /// <summary>
    /// One shared instance with an empty property name is sent for every changing event, so
    /// listeners learn that a change is coming but not which property it affects.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

    private int _Id;
    private int _StatusTypeId;
    private bool _Visible;
    private bool _Archive;
    private DateTime _Created;
    private DateTime _Modified;
    private int _LastModifiedBy;
    private string _Key;
    private string _Value;
    private int? _CacheTime;
    private EntityRef<StatusType> _StatusType;

    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

    public SiteResource()
    {
        _StatusType = default(EntityRef<StatusType>);
        // OnCreated writes the backing fields directly, so setting the defaults raises no change
        // events.
        OnCreated();
    }

    [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id
    {
        get { return _Id; }
        set
        {
            // Assigning an equal value raises nothing, and the changing event fires before the
            // write so the tracker can capture the original value.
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

    /// <summary>
    /// The bool is stored in a numeric column, and the decimal VISIBLE property below does the
    /// conversion.
    /// </summary>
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

    [Column(Name = "[Ключ]", Storage = "_Key", DbType = "NVarChar(255)")]
    public string Key
    {
        get { return _Key; }
        set
        {
            if (_Key != value)
            {
                SendPropertyChanging();
                _Key = value;
                SendPropertyChanged("Key");
            }
        }
    }

    /// <summary>
    /// UpdateCheck.Never keeps this NText column out of the optimistic concurrency comparison when
    /// rows are updated.
    /// </summary>
    [Column(Name = "[Текст]", Storage = "_Value", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
    public string Value
    {
        get { return _Value; }
        set
        {
            if (_Value != value)
            {
                SendPropertyChanging();
                _Value = value;
                SendPropertyChanged("Value");
            }
        }
    }

    /// <summary>
    /// A null here makes GetValue fall back to DEFAULT_CACHE_TIME, while zero or a negative number
    /// turns caching off for the row.
    /// </summary>
    [Column(Name = "[Время хранения в кэше]", Storage = "_CacheTime", DbType = "Decimal(38,0)")]
    public int? CacheTime
    {
        get { return _CacheTime; }
        set
        {
            if (_CacheTime != value)
            {
                SendPropertyChanging();
                _CacheTime = value;
                SendPropertyChanged("CacheTime");
            }
        }
    }

    [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
    public StatusType StatusType
    {
        get { return _StatusType.Entity; }
        // Only the related entity is assigned here, and StatusTypeId is not written by this
        // setter.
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

    /// <summary>
    /// The explicit decimal-to-int cast throws OverflowException for values outside the int range,
    /// and any fractional part is dropped.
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

    [Column(Name = "ARCHIVE")]
    public decimal ARCHIVE
    {
        // The numeric form is 1 for true and 0 for false. On read-back only exactly 1 gives true,
        // so a stored 2 becomes false.
        get { return Archive ? 1 : 0; }
        set { Archive = value == 1; }
    }

    [Column(Name = "VISIBLE")]
    public decimal VISIBLE
    {
        get { return Visible ? 1 : 0; }
        set { Visible = value == 1; }
    }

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

    private void OnCreated()
    {
        // Single throws if no row, or more than one row, in StatusTypes has this Id, and that
        // makes the constructor fail.
        _Visible = true;
        _Archive = false;
        _StatusTypeId = Common.Consts.WephSiteStatusId;
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }

    /// <summary>
    /// Each property reads its resource on every access, but GetValue makes repeat reads within the
    /// cache lifetime come from the cache.
    /// </summary>
    public class Authorization
    {
        public static string ConfirmRegistrationMsg { get { return GetValue("ConfirmRegistrationMsg"); } }
        public static string ActivationSubject { get { return GetValue("ActivationSubject"); } }
        public static string ActivationConfirmedMessage { get { return SiteResource.GetValue("ActivationConfirmedMessage"); } }
    }
    /// <summary>
    /// This needs HttpContext.Current, so it works only inside a web request. The cache key is the
    /// key exactly as passed, while the database match ignores case, so "Subject" and "subject" are
    /// cached as separate entries of the same row.
    /// </summary>
    private static string GetValue(string key)
    {
        if (HttpContext.Current.Cache[key] != null)
            return HttpContext.Current.Cache[key].ToString();
        var result =
            LinqHelper.Context.SiteResources.Single(x => x.Key.ToLower() == key.ToLower());
        // For example, CacheTime null gives 20, so the text is kept for 20 minutes from now with
        // absolute expiry, and CacheTime 0 gives 0, so nothing is cached.
        int cacheInt = result.CacheTime.HasValue ? result.CacheTime.Value : DEFAULT_CACHE_TIME;
        // A null text is never cached, so a key whose text is null queries the database on every
        // call.
        if(cacheInt > 0 && result.Value != null)
        {
            HttpContext.Current.Cache.Insert(key, result.Value, null, DateTime.Now.AddMinutes(cacheInt), System.Web.Caching.Cache.NoSlidingExpiration);
        }
        return result.Value;
    }

    private static int GetIntValue(string key, int defaultValue)//если ошибка в конвертации - возвращаем переданное значение по умолчанию
    {
        string val = GetValue(key);
        int retValue;
        // A null or non-numeric text fails TryParse. For example, "15" returns 15, while "abc"
        // logs an error and returns defaultValue.
        if (int.TryParse(val, out retValue))
            return retValue;
        else
        {
            Logger.WriteLog(string.Format("Ошибка конвертации значения по ключу [{0}] ", key), LogType.Error);
            return defaultValue;
        }
    }
}
