/*
 * Maps rows of dbo.CONTENT_350 to level objects with LINQ to SQL. Each level holds bounds for
 * percent, time and question count, plus optional dates and a default flag, and owns the ShopCar
 * rows linked through MinLevel_ID. Setters raise PropertyChanging before and PropertyChanged after
 * a real change so the data context can track edits. The ShopCars set keeps each car's MinLevel
 * back reference in step through the attach and detach callbacks. GetUserLevel picks the level
 * whose bounds contain a user's statistics and otherwise falls back to the level flagged as
 * default.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

[Table(Name = "dbo.CONTENT_350")]
public class PddLevel : INotifyPropertyChanging, INotifyPropertyChanged
{
    /// <summary>
    /// One shared instance serves every PropertyChanging notification, so setters allocate nothing
    /// for it.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

    private int _Id;
    private int _StatusTypeId;
    private bool _Visible;
    private bool _Archive;
    private DateTime _Created;
    private DateTime _Modified;
    private int _LastModifiedBy;
    private string _Name;
    private int? _MinPercent;
    private int? _MaxPercent;
    private int? _MinTime;
    private int? _MaxTime;
    private int? _MinQuestions;
    private bool? _Activate;
    private DateTime? _BeginDate;
    private DateTime? _EndDate;
    private bool? _IsDefault;
    /// <summary>
    /// Cars whose MinLevel_ID points at this level; the EntitySet calls attach_ShopCars or
    /// detach_ShopCars whenever a car is added or removed.
    /// </summary>
    private EntitySet<ShopCar> _ShopCars;
    private EntityRef<StatusType> _StatusType;

    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The set is wired to its callbacks first; OnCreated then sets defaults, which needs a
    /// reachable database to resolve the status.
    /// </summary>
    public PddLevel()
    {
        _ShopCars = new EntitySet<ShopCar>(new Action<ShopCar>(attach_ShopCars), new Action<ShopCar>(detach_ShopCars));
        _StatusType = default(EntityRef<StatusType>);
        OnCreated();
    }

    /// <summary>
    /// The database generates the identity, and AutoSync.OnInsert writes it back after insert, so
    /// an unsaved level has Id 0.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id
    {
        get { return _Id; }
        set
        {
            // Assigning the value already held raises no events, so the row is not marked as
            // changed.
            if (_Id != value)
            {
                // The changing event comes before the write so a change tracker can record the
                // original value.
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
    /// The database stores a decimal here; LINQ to SQL converts it to bool.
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
    /// Inclusive lower bound for the user's TrueAnswersPercent in GetUserLevel; in the SQL query a
    /// null bound makes the comparison unknown, so the row does not match.
    /// </summary>
    [Column(Name = "[Минимальный процент]", Storage = "_MinPercent", DbType = "Decimal(38,0)")]
    public int? MinPercent
    {
        get { return _MinPercent; }
        set
        {
            if (_MinPercent != value)
            {
                SendPropertyChanging();
                _MinPercent = value;
                SendPropertyChanged("MinPercent");
            }
        }
    }

    [Column(Name = "[Максимальный процент]", Storage = "_MaxPercent", DbType = "Decimal(38,0)")]
    public int? MaxPercent
    {
        get { return _MaxPercent; }
        set
        {
            if (_MaxPercent != value)
            {
                SendPropertyChanging();
                _MaxPercent = value;
                SendPropertyChanged("MaxPercent");
            }
        }
    }

    /// <summary>
    /// MinTime and MaxTime enclose the user's AverageResponseTime inclusively in GetUserLevel.
    /// </summary>
    [Column(Name = "[Минимальное время]", Storage = "_MinTime", DbType = "Decimal(38,0)")]
    public int? MinTime
    {
        get { return _MinTime; }
        set
        {
            if (_MinTime != value)
            {
                SendPropertyChanging();
                _MinTime = value;
                SendPropertyChanged("MinTime");
            }
        }
    }

    [Column(Name = "[Максимальное время]", Storage = "_MaxTime", DbType = "Decimal(38,0)")]
    public int? MaxTime
    {
        get { return _MaxTime; }
        set
        {
            if (_MaxTime != value)
            {
                SendPropertyChanging();
                _MaxTime = value;
                SendPropertyChanged("MaxTime");
            }
        }
    }

    /// <summary>
    /// Questions have only a lower bound: a level matches once the user's TotalQuestions reaches
    /// this number.
    /// </summary>
    [Column(Name = "[Минимальное количество вопросов]", Storage = "_MinQuestions", DbType = "Decimal(38,0)")]
    public int? MinQuestions
    {
        get { return _MinQuestions; }
        set
        {
            if (_MinQuestions != value)
            {
                SendPropertyChanging();
                _MinQuestions = value;
                SendPropertyChanged("MinQuestions");
            }
        }
    }

    [Column(Name = "[Активировать]", Storage = "_Activate", DbType = "Decimal(18,0)")]
    public bool? Activate
    {
        get { return _Activate; }
        set
        {
            if (_Activate != value)
            {
                SendPropertyChanging();
                _Activate = value;
                SendPropertyChanged("Activate");
            }
        }
    }

    [Column(Name = "[Дата начала]", Storage = "_BeginDate", DbType = "DateTime")]
    public DateTime? BeginDate
    {
        get { return _BeginDate; }
        set
        {
            if (_BeginDate != value)
            {
                SendPropertyChanging();
                _BeginDate = value;
                SendPropertyChanged("BeginDate");
            }
        }
    }

    [Column(Name = "[Дата завершения]", Storage = "_EndDate", DbType = "DateTime")]
    public DateTime? EndDate
    {
        get { return _EndDate; }
        set
        {
            if (_EndDate != value)
            {
                SendPropertyChanging();
                _EndDate = value;
                SendPropertyChanged("EndDate");
            }
        }
    }

    /// <summary>
    /// GetUserLevel compares with true, so both null and false count as not default.
    /// </summary>
    [Column(Name = "[По умолчанию]", Storage = "_IsDefault", DbType = "Decimal(18,0)")]
    public bool? IsDefault
    {
        get { return _IsDefault; }
        set
        {
            if (_IsDefault != value)
            {
                SendPropertyChanging();
                _IsDefault = value;
                SendPropertyChanged("IsDefault");
            }
        }
    }

    /// <summary>
    /// The setter assigns the given cars into the existing set instead of replacing the set object,
    /// so the same callbacks stay attached.
    /// </summary>
    [Association(Name = "MinLevel_ShopCar", Storage = "_ShopCars", ThisKey = "Id", OtherKey = "MinLevel_ID")]
    public EntitySet<ShopCar> ShopCars
    {
        get { return _ShopCars; }
        set { _ShopCars.Assign(value); }
    }

    /// <summary>
    /// Links StatusTypeId to StatusType.Id; the setter swaps the referenced entity between the two
    /// notifications.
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
    /// The identity column is exposed again as a decimal and forwarded to Id; the cast truncates,
    /// e.g. 7.9 becomes 7.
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
    /// Reads as 1 or 0; on write only exactly 1 makes Archive true.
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
    /// Raises PropertyChanging on this level, then points the car's MinLevel at it, so both sides
    /// of the link agree after an add.
    /// </summary>
    private void attach_ShopCars(ShopCar entity)
    {
        SendPropertyChanging();
        entity.MinLevel = this;
    }

    /// <summary>
    /// Clears the car's MinLevel when it leaves the set; the changing event fires on this level
    /// first.
    /// </summary>
    private void detach_ShopCars(ShopCar entity)
    {
        SendPropertyChanging();
        entity.MinLevel = null;
    }

    private void OnLoaded()
    {
    }

    /// <summary>
    /// Writes the fields directly, so these defaults raise no events. Single throws if the shared
    /// context has no StatusType with that Id.
    /// </summary>
    private void OnCreated()
    {
        _Visible = true;
        _Archive = false;
        _StatusTypeId = Common.Consts.WephSiteStatusId;
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }

    /// <summary>
    /// Finds a level whose MinPercent to MaxPercent range contains the user's TrueAnswersPercent,
    /// whose MinTime to MaxTime range contains AverageResponseTime, and whose MinQuestions is at
    /// most TotalQuestions, with every bound inclusive. Example: 85 percent, time 12 and 40
    /// questions match a level with 80 to 90, 10 to 15 and 30. The result is null only if both this
    /// search and the default lookup find nothing.
    /// </summary>
    public static PddLevel GetUserLevel(int userId)
    {
        // SingleOrDefault gives null when the user has no statistics row and throws if several
        // rows share that User_ID.
        var userStatistic = LinqHelper.Context.PddStatistics.Where(t => t.User_ID == userId).SingleOrDefault();
        PddLevel level = null;
        if (userStatistic != null)
        {
            // If ranges overlap so that two levels match, SingleOrDefault throws; a user outside
            // every range gets null here and moves on to the default lookup.
            level =
                LinqHelper.Context.PddLevels.Where(
                    t => t.MinPercent <= userStatistic.TrueAnswersPercent && t.MaxPercent >= userStatistic.TrueAnswersPercent
                         && t.MinTime <= userStatistic.AverageResponseTime && t.MaxTime >= userStatistic.AverageResponseTime
                         && t.MinQuestions <= userStatistic.TotalQuestions)
                    .SingleOrDefault();
        }

        // Reached for users without statistics or with no matching level; more than one level with
        // IsDefault set makes this lookup throw.
        if (level == null)
        {
            level = LinqHelper.Context.PddLevels.Where(t => t.IsDefault == true).SingleOrDefault();
        }
        return level;
    }
}
