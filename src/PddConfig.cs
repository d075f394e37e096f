/*
 * Maps rows of the dbo.CONTENT_351 table to objects with LINQ to SQL, and uses those rows as a
 * store of named integer settings read through static nested classes. Every mapped setter checks
 * for a real change, raises PropertyChanging before the write and PropertyChanged after it, so a
 * data context can track edits. The Exam, Competition and Training classes each pass a key and a
 * fallback to GetIntValue. GetIntValue calls GetValue, which looks in the ASP.NET cache first,
 * then loads the row whose Name matches the key and caches its Value for CacheTime minutes. A
 * value that cannot be parsed is logged and replaced by the fallback.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Web;
using System.Linq;
using Common;

[Table(Name = "dbo.CONTENT_351")]
public class PddConfig : INotifyPropertyChanging, INotifyPropertyChanged
{
    /// <summary>
    /// One shared event-args instance is reused for every PropertyChanging notification, so a
    /// setter call allocates nothing for it.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

    private int _Id;
    private int _StatusTypeId;
    private bool _Visible;
    private bool _Archive;
    private DateTime _Created;
    private DateTime _Modified;
    private int _LastModifiedBy;
    private string _Value;
    private string _Name;
    private int? _CacheTime;
    private EntityRef<StatusType> _StatusType;

    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// _StatusType is reset before OnCreated runs because OnCreated assigns its Entity; building an
    /// instance therefore already queries the database.
    /// </summary>
    public PddConfig()
    {
        _StatusType = default(EntityRef<StatusType>);
        OnCreated();
    }

    /// <summary>
    /// The database generates the key, and AutoSync.OnInsert copies the new identity back into Id
    /// after an insert, so a new unsaved object has Id 0.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id
    {
        get { return _Id; }
        set
        {
            // Assigning the value already held raises no events, so the context does not mark the
            // row as changed.
            if (_Id != value)
            {
                // PropertyChanging fires before the field is written so a listening change tracker
                // can capture the original value first.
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
    /// The column is a decimal in the database but is exposed as bool; LINQ to SQL converts between
    /// the two.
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

    [Column(Name = "[Значение]", Storage = "_Value", DbType = "NVarChar(255)")]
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

    /// <summary>
    /// Minutes the Value of this row stays in the cache once GetValue reads it.
    /// </summary>
    [Column(Name = "[Время_кэша_минуты]", Storage = "_CacheTime", DbType = "Decimal(38,0)")]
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

    /// <summary>
    /// Links StatusTypeId to StatusType.Id; the setter swaps only the referenced entity and raises
    /// the two notifications around it.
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

    /// <summary>
    /// Exposes the identity column again as a decimal and forwards to Id so its notifications still
    /// fire; the cast truncates, e.g. 12.7 becomes 12.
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
    /// Reads as 1 or 0; on write only exactly 1 counts as true, so 2 or -1 both set Archive to
    /// false.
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

    /// <summary>
    /// Raises PropertyChanging only when there is a subscriber; it is virtual so a subclass can
    /// change how notifications are sent.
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

    private void OnLoaded()
    {
    }

    /// <summary>
    /// Called from the constructor and writes fields directly, so these defaults raise no change
    /// events. The status lookup uses the shared LinqHelper.Context, and Single throws if no
    /// StatusType row has that Id.
    /// </summary>
    private void OnCreated()
    {
        _Visible = true;
        _Archive = false;
        _StatusTypeId = Common.Consts.WephSiteStatusId;
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }

    #region Parameters

    /// <summary>
    /// Every property read goes through GetIntValue, so each access costs a cache lookup and, after
    /// the entry expires, a database query; nothing is held in this class.
    /// </summary>
    public static class Exam
    {
        private const string MAX_ERRORS_DB_KEY = "PddExam_MaxErrors";
        private const string PDD_EXAM_DURATION_DB_KEY = "PddExam_Duration";
        private const string PDD_EXAM_MAX_QUESTIONS_DB_KEY = "PddExam_MaxQuestions";
        private const string PDD_EXAM_POSITIVE_RATE_DB_KEY = "PddExam_PositiveRate";
        private const string PDD_EXAM_NEGATIVE_RATE_DB_KEY = "PddExam_NegativeRate";

        public static int MAX_ERRORS
        {
            get
            {
                // The fallback 2 applies only when the stored value cannot be parsed; a missing
                // row makes GetValue throw instead.
                return GetIntValue(MAX_ERRORS_DB_KEY, 2);
            }            
        }

        public static int DURATION
        {
            get
            {
                return GetIntValue(PDD_EXAM_DURATION_DB_KEY, 20);
            }
        }

        public static int MAX_QUESTIONS
        {
            get
            {
                return GetIntValue(PDD_EXAM_MAX_QUESTIONS_DB_KEY, 20);                
            }
        }

        public static int POSITIVE_RATE
        {
            get
            {
                return GetIntValue(PDD_EXAM_POSITIVE_RATE_DB_KEY, 3);
            }
        }

        public static int NEGATIVE_RATE
        {
            get
            {
                return GetIntValue(PDD_EXAM_NEGATIVE_RATE_DB_KEY, 1);
            }
        }
    }

    /// <summary>
    /// Read the same way as Exam, with the keys written inline rather than kept in constants.
    /// </summary>
    public static class Competition
    {
        public static int AwaitingTimeMin
        {
            get
            {
                return GetIntValue("PddCompetition_AwaitingTime", 10);
            }
        }
        public static int NormalizingFactor
        {
            get
            {
                return GetIntValue("PddCompetition_NormalizingFactor", 20);
            }
        }
        public static int Duration
        {
            get
            {
                return GetIntValue("PddCompetition_Duration", 20);
            }
        }
        public static int MaxUsers
        {
            get
            {
                return GetIntValue("PddCompetition_MaxUsers", 1);
            }
        }
        public static int QuestionsCount
        {
            get
            {
                return GetIntValue("PddCompetition_QuestionsCount", 10);
            }
        }
        public static int TimePenalty
        {
            get
            {
                return GetIntValue("PddCompetition_TimePenalty", 10);
            }
        }
        public static int MaxErrors
        {
            get
            {
                return GetIntValue("PddCompetition_MaxErrors", 3);
            }
        }
    }

    public static class Training
    {
        public static int NegativeScore
        {
            get
            {
                // The fallback here is negative, unlike the other settings.
                return GetIntValue("PddTrainig_NegativeScore", -1);
            } 
        }
        public static int PositiveScore
        {
            get
            {
                return GetIntValue("PddTrainig_PositiveScore", 1);
            }
        }
    }

    #endregion

    /// <summary>
    /// Returns the cached string when there is one. Otherwise it loads the single row whose Name
    /// equals the key ignoring case, caches a non-null Value with absolute expiry and returns it.
    /// Example: key PddExam_Duration, Value "25", CacheTime 15 returns "25" and keeps it cached for
    /// 15 minutes. Single throws if no row or several rows match.
    /// </summary>
    private static string GetValue(string key)
    {
        // The cache is keyed by the key exactly as passed, while the database match ignores case,
        // so two spellings that differ in case share a row but not a cache entry.
        if (HttpContext.Current.Cache[key] != null) return HttpContext.Current.Cache[key].ToString();

        var config = LinqHelper.Context.PddConfigs.Single(x => x.Name.ToLower() == key.ToLower());

        // A null Value is not cached, so every later call queries the database again. A null
        // CacheTime converts to 0 minutes, which sets the expiry to the moment of insertion.
        if (config.Value != null) HttpContext.Current.Cache.Insert(key, config.Value, null, DateTime.Now.AddMinutes(Convert.ToInt32(config.CacheTime)), System.Web.Caching.Cache.NoSlidingExpiration);
        return config.Value;
    }

    /// <summary>
    /// Parses the setting as an int. For example, "5" gives 5, while null, "abc" or "5.0" log an
    /// error naming the key and return defaultValue.
    /// </summary>
    private static int GetIntValue(string key, int defaultValue)
    {
        var value = GetValue(key);
        int result;
        if (int.TryParse(value, out result)) return result;
        else
        {
            Logger.WriteLog(string.Format("Ошибка конвертации значения по ключу [{0}] ", key), LogType.Error);
            return defaultValue;
        }
    }
}
