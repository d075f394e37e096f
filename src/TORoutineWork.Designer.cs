using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using DataLayer;

[global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.CONTENT_313_LIVE")]
public partial class TORoutineWork : INotifyPropertyChanging, INotifyPropertyChanged
{
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

    private int _Id;
    private int _StatusTypeId;
    private bool _Visible;
    private bool _Archive;
    private System.DateTime _Created;
    private System.DateTime _Modified;
    private int _LastModifiedBy;
    private string _Name;
    private string _SiteName;
    private System.Nullable<int> _Category;
    private System.Nullable<int> _CheckIntervalKm;
    private System.Nullable<int> _ReplaceIntervalKm;
    private string _Details;
    private System.Nullable<int> _Order;
    private EntityRef<TORoutineWorkCategory> _Category1;
    private EntitySet<TOWorkDetail> _TOWorkDetails;
    private EntityRef<StatusType> _StatusType;

    partial void OnLoaded();
    partial void OnCreated();

    public TORoutineWork()
    {
        this._Category1 = default(EntityRef<TORoutineWorkCategory>);
        this._TOWorkDetails = new EntitySet<TOWorkDetail>(new Action<TOWorkDetail>(this.attach_TOWorkDetails), new Action<TOWorkDetail>(this.detach_TOWorkDetails));
        this._StatusType = default(EntityRef<StatusType>);
        OnCreated();
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id
    {
        get
        {
            return this._Id;
        }
        set
        {
            if (this._Id != value)
            {
                this.SendPropertyChanging();
                this._Id = value;
                this.SendPropertyChanged("Id");
            }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "STATUS_TYPE_ID", Storage = "_StatusTypeId", DbType = "Decimal(18,0) NOT NULL")]
    public int StatusTypeId
    {
        get
        {
            return this._StatusTypeId;
        }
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

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "VISIBLE", Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL")]
    public bool Visible
    {
        get
        {
            return this._Visible;
        }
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

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ARCHIVE", Storage = "_Archive", DbType = "Decimal(18,0) NOT NULL")]
    public bool Archive
    {
        get
        {
            return this._Archive;
        }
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

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CREATED", Storage = "_Created", DbType = "DateTime NOT NULL")]
    public System.DateTime Created
    {
        get
        {
            return this._Created;
        }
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

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "MODIFIED", Storage = "_Modified", DbType = "DateTime NOT NULL")]
    public System.DateTime Modified
    {
        get
        {
            return this._Modified;
        }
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

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LAST_MODIFIED_BY", Storage = "_LastModifiedBy", DbType = "Decimal(18,0) NOT NULL")]
    public int LastModifiedBy
    {
        get
        {
            return this._LastModifiedBy;
        }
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

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "[Название]", Storage = "_Name", DbType = "NVarChar(255)")]
    public string Name
    {
        get
        {
            return this._Name;
        }
        set
        {
            if (this._Name != value)
            {
                this.SendPropertyChanging();
                this._Name = value;
                this.SendPropertyChanged("Name");
            }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "[Название на сайте]", Storage = "_SiteName", DbType = "NVarChar(255)")]
    public string SiteName
    {
        get
        {
            return this._SiteName;
        }
        set
        {
            if (this._SiteName != value)
            {
                this.SendPropertyChanging();
                this._SiteName = value;
                this.SendPropertyChanged("SiteName");
            }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "[Категория]", Storage = "_Category", DbType = "Decimal(18,0)")]
    public System.Nullable<int> Category_ID
    {
        get
        {
            return this._Category;
        }
        set
        {
            if (this._Category != value)
            {
                this.SendPropertyChanging();
                this._Category = value;
                this.SendPropertyChanged("Category_ID");
            }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "[Интервал проверки км]", Storage = "_CheckIntervalKm", DbType = "Decimal(38,0)")]
    public System.Nullable<int> CheckIntervalKm
    {
        get
        {
            return this._CheckIntervalKm;
        }
        set
        {
            if (this._CheckIntervalKm != value)
            {
                this.SendPropertyChanging();
                this._CheckIntervalKm = value;
                this.SendPropertyChanged("CheckIntervalKm");
            }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "[Интервал замены км]", Storage = "_ReplaceIntervalKm", DbType = "Decimal(38,0)")]
    public System.Nullable<int> ReplaceIntervalKm
    {
        get
        {
            return this._ReplaceIntervalKm;
        }
        set
        {
            if (this._ReplaceIntervalKm != value)
            {
                this.SendPropertyChanging();
                this._ReplaceIntervalKm = value;
                this.SendPropertyChanged("ReplaceIntervalKm");
            }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "[Описание]", Storage = "_Details", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
    public string Details
    {
        get
        {
            return this._Details;
        }
        set
        {
            if (this._Details != value)
            {
                this.SendPropertyChanging();
                this._Details = value;
                this.SendPropertyChanged("Details");
            }
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "[Порядок вывода]", Storage = "_Order", DbType = "Decimal(38,0)")]
    public System.Nullable<int> Order
    {
        get
        {
            return this._Order;
        }
        set
        {
            if (this._Order != value)
            {
                this.SendPropertyChanging();
                this._Order = value;
                this.SendPropertyChanged("Order");
            }
        }
    }

    [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Category_TORoutineWork", Storage = "_Category1", ThisKey = "Category_ID", OtherKey = "Id", IsForeignKey = true)]
    public TORoutineWorkCategory Category
    {
        get
        {
            return this._Category1.Entity;
        }
        set
        {
            TORoutineWorkCategory previousValue = this._Category1.Entity;
            if (previousValue != value || this._Category1.HasLoadedOrAssignedValue == false)
            {
                this.SendPropertyChanging();
                if (previousValue != null)
                {
                    this._Category1.Entity = null;
                    previousValue.TORoutineWorks.Remove(this);
                }
                this._Category1.Entity = value;
                if (value != null)
                {
                    value.TORoutineWorks.Add(this);
                    this._Category = value.Id;
                }
                else
                {
                    this._Category = default(System.Nullable<int>);
                }
                this.SendPropertyChanged("Category");
            }
        }
    }

    [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "RoutineWork_TOWorkDetail", Storage = "_TOWorkDetails", ThisKey = "Id", OtherKey = "RoutineWork_ID")]
    public EntitySet<TOWorkDetail> TOWorkDetails
    {
        get
        {
            return this._TOWorkDetails;
        }
        set
        {
            this._TOWorkDetails.Assign(value);
        }
    }

    [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
    public StatusType StatusType
    {
        get
        {
            return this._StatusType.Entity;
        }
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

    public event PropertyChangingEventHandler PropertyChanging;

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void SendPropertyChanging()
    {
        if (this.PropertyChanging != null)
        {
            this.PropertyChanging(this, emptyChangingEventArgs);
        }
    }

    protected virtual void SendPropertyChanged(String propertyName)
    {
        if (this.PropertyChanged != null)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    private void attach_TOWorkDetails(TOWorkDetail entity)
    {
        this.SendPropertyChanging();
        entity.RoutineWork = this;
    }

    private void detach_TOWorkDetails(TOWorkDetail entity)
    {
        this.SendPropertyChanging();
        entity.RoutineWork = null;
    }
}
