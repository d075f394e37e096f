/*
 * Maps one row of the board-message table to a LINQ to SQL entity with change notification, and
 * offers static helpers that insert, read, update and delete those rows through
 * LinqHelper.Context. Scalar setters raise PropertyChanging before a real change and
 * PropertyChanged after it. Reference setters keep three things in step: the foreign-key field,
 * the held related entity and that entity's MessagesBoard collection. The constructor fills
 * defaults and loads a status entity from the context, so a context must be reachable whenever an
 * instance is built. Reads return the nested MessageData or MessageMajorData shapes rather than
 * entities, and GetByUser and Delete only reach messages whose owner matches a login.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using DataLayer;
using DataLayer.EntitiesBusiness;
using Common.Exceptions;

/// <summary>
/// The table name is given explicitly. The class implements INotifyPropertyChanging so the LINQ to
/// SQL change tracker is told before each field changes and can keep the original value.
/// </summary>
[Table(Name = "dbo.CONTENT_359")]
public class MessageBoard : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
{
    private int _Id;

    private int _StatusTypeId;

    private bool _Visible;

    private bool _Archive;

    private System.DateTime _Created;

    private System.DateTime _Modified;

    private int _LastModifiedBy;

    /// <summary>
    /// Owner id, or null when the message has no owner. GetByUser compares a null here as 0.
    /// </summary>
    private Nullable<int> _UserOrCompany;

    private Nullable<int> _Price;

    private string _Description;

    private string _Phone;

    private string _PhoneMobile;

    private string _Email;

    /// <summary>
    /// Raw key storage behind Brand_ID, which the Brand setter also writes directly.
    /// _TransmissionType, _FuelType, _City and _MessageCategory play the same role for their
    /// references.
    /// </summary>
    private Nullable<int> _Brand;

    private string _Model;

    private Nullable<int> _TransmissionType;

    private Nullable<int> _EngineVolume;

    private Nullable<int> _EnginePower;

    private Nullable<int> _FuelType;

    private Nullable<int> _Kilometers;

    private string _Color;

    private Nullable<int> _City;

    private Nullable<int> _MessageCategory;

    private string _Title;

    private Nullable<int> _Year;

    /// <summary>
    /// Holds the loaded or assigned CarBrand for the Brand property, separate from the key in
    /// _Brand.
    /// </summary>
    private EntityRef<CarBrand> _Brand1;

    private EntityRef<TransmissionType> _TransmissionType1;

    private EntityRef<FuelType> _FuelType1;

    private EntityRef<City> _City1;

    private EntityRef<MessageBoardCategory> _MessageCategory1;

    /// <summary>
    /// Child photos. The attach and detach callbacks wired in the constructor keep each photo's
    /// Message back-reference pointing at this message.
    /// </summary>
    private EntitySet<MessageBoardPhoto> _MessageBoardPhotos;
    
    private EntityRef<StatusType> _StatusType;

    public MessageBoard()
    {
        this._Brand1 = default(EntityRef<CarBrand>);
        this._TransmissionType1 = default(EntityRef<TransmissionType>);
        this._FuelType1 = default(EntityRef<FuelType>);
        this._City1 = default(EntityRef<City>);
        this._MessageCategory1 = default(EntityRef<MessageBoardCategory>);
        // Adding a photo to this set runs attach_MessageBoardPhotos and removing one runs
        // detach_MessageBoardPhotos, so the photo side never has to be set by hand.
        this._MessageBoardPhotos = new EntitySet<MessageBoardPhoto>(new Action<MessageBoardPhoto>(this.attach_MessageBoardPhotos), new Action<MessageBoardPhoto>(this.detach_MessageBoardPhotos));
        this._StatusType = default(EntityRef<StatusType>);
        // OnCreated runs last because it assigns _StatusType.Entity. Called any earlier, the
        // default assignment of _StatusType above would wipe that value.
        this.OnCreated();
    }
    
    /// <summary>
    /// The database generates the key as an identity. With AutoSync.OnInsert the new value is read
    /// back into Id after an insert is submitted.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id
    {
        get
        {
            return this._Id;
        }
        set
        {
            // The equality guard means assigning the current value raises no events and marks
            // nothing dirty. Every scalar setter below follows the same pattern.
            if (this._Id != value)
            {
                // The changing notification must come before the field write so the tracker can
                // capture the old value first.
                this.SendPropertyChanging();
                this._Id = value;
                this.SendPropertyChanged("Id");
            }
        }
    }

    [Column(Name = "STATUS_TYPE_ID", Storage = "_StatusTypeId", DbType = "Decimal(18,0) NOT NULL")]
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

    /// <summary>
    /// The column is a decimal but the property is bool. The VISIBLE property in the region below
    /// exposes the same value as 1 or 0.
    /// </summary>
    [Column(Name = "VISIBLE", Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL")]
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

    [Column(Name = "ARCHIVE", Storage = "_Archive", DbType = "Decimal(18,0) NOT NULL")]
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

    [Column(Name = "CREATED", Storage = "_Created", DbType = "DateTime NOT NULL")]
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
                this.SendPropertyChanging();
                this._Created = value;
                this.SendPropertyChanged("Created");
            }
        }
    }
#region BaseEntityData

 /// <summary>
 /// These decimal and date views of the same columns read and write through the typed properties,
 /// so changes made through them still raise the change events.
 /// </summary>
 [Column(Name = "CONTENT_ITEM_ID")]
  public decimal CONTENT_ITEM_ID
  {
    get { return this.Id; }
    // An explicit decimal-to-int cast truncates toward zero, so 12.7 becomes 12. A value outside
    // the int range throws OverflowException.
    set { this.Id = (int) value; }
  }

  [Column(Name = "MODIFIED")]
  public System.DateTime MODIFIED
  {
    get { return this.Modified; }
    set { this.Modified = value; }
  }

  [Column(Name = "CREATED")]
  public System.DateTime CREATED
  {
    get { return this.Created; }
    set { this.Created = value; }
  }

  [Column(Name = "ARCHIVE")]
  public decimal ARCHIVE
  {
    // Yields 1 for true and 0 for false, widened to decimal.
    get { return this.Archive ? 1 : 0; }
    // Only exactly 1 maps to true. Values such as 2 or 0.5 both become false.
    set { this.Archive = (value == 1) ? true : false; }
  }

  [Column(Name = "VISIBLE")]
  public decimal VISIBLE
  {
    get { return this.Visible ? 1 : 0; }
    set { this.Visible = (value == 1) ? true : false; }
  }
#endregion

    [Column(Name = "MODIFIED", Storage = "_Modified", DbType = "DateTime NOT NULL")]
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
                this.SendPropertyChanging();
                this._Modified = value;
                this.SendPropertyChanged("Modified");
            }
        }
    }

    [Column(Name = "LAST_MODIFIED_BY", Storage = "_LastModifiedBy", DbType = "Decimal(18,0) NOT NULL")]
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
                this.SendPropertyChanging();
                this._LastModifiedBy = value;
                this.SendPropertyChanged("LastModifiedBy");
            }
        }
    }

    /// <summary>
    /// The bracketed names are quoted SQL identifiers. The database column is Decimal(38,0) while
    /// the property is a nullable int.
    /// </summary>
    [Column(Name = "[Пользователь]", Storage = "_UserOrCompany", DbType = "Decimal(38,0)")]
    public Nullable<int> UserOrCompany
    {
        get
        {
            return this._UserOrCompany;
        }
        set
        {
            if ((this._UserOrCompany != value))
            {
                this.SendPropertyChanging();
                this._UserOrCompany = value;
                this.SendPropertyChanged("UserOrCompany");
            }
        }
    }

    [Column(Name = "[Цена]", Storage = "_Price", DbType = "Decimal(38,0)")]
    public Nullable<int> Price
    {
        get
        {
            return this._Price;
        }
        set
        {
            if ((this._Price != value))
            {
                this.SendPropertyChanging();
                this._Price = value;
                this.SendPropertyChanged("Price");
            }
        }
    }

    /// <summary>
    /// Description is left out of the optimistic-concurrency comparison on update, so edits to it
    /// never cause a conflict by themselves.
    /// </summary>
    [Column(Name = "[Описание]", Storage = "_Description", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
    public string Description
    {
        get
        {
            return this._Description;
        }
        set
        {
            if ((this._Description != value))
            {
                this.SendPropertyChanging();
                this._Description = value;
                this.SendPropertyChanged("Description");
            }
        }
    }

    [Column(Name = "[Телефон]", Storage = "_Phone", DbType = "NVarChar(50)")]
    public string Phone
    {
        get
        {
            return this._Phone;
        }
        set
        {
            if ((this._Phone != value))
            {
                this.SendPropertyChanging();
                this._Phone = value;
                this.SendPropertyChanged("Phone");
            }
        }
    }

    [Column(Name = "[Мобильный телефон]", Storage = "_PhoneMobile", DbType = "NVarChar(50)")]
    public string PhoneMobile
    {
        get
        {
            return this._PhoneMobile;
        }
        set
        {
            if ((this._PhoneMobile != value))
            {
                this.SendPropertyChanging();
                this._PhoneMobile = value;
                this.SendPropertyChanged("PhoneMobile");
            }
        }
    }

    [Column(Name = "[Email]", Storage = "_Email", DbType = "NVarChar(255)")]
    public string Email
    {
        get
        {
            return this._Email;
        }
        set
        {
            if ((this._Email != value))
            {
                this.SendPropertyChanging();
                this._Email = value;
                this.SendPropertyChanged("Email");
            }
        }
    }

    /// <summary>
    /// Setting Brand_ID changes only the key field. The Brand reference keeps whatever entity it
    /// already holds.
    /// </summary>
    [Column(Name = "[Марка]", Storage = "_Brand", DbType = "Decimal(18,0)")]
    public Nullable<int> Brand_ID
    {
        get
        {
            return this._Brand;
        }
        set
        {
            if ((this._Brand != value))
            {
                this.SendPropertyChanging();
                this._Brand = value;
                this.SendPropertyChanged("Brand_ID");
            }
        }
    }

    [Column(Name = "[Модель]", Storage = "_Model", DbType = "NVarChar(255)")]
    public string Model
    {
        get
        {
            return this._Model;
        }
        set
        {
            if ((this._Model != value))
            {
                this.SendPropertyChanging();
                this._Model = value;
                this.SendPropertyChanged("Model");
            }
        }
    }

    [Column(Name = "[Тип КПП]", Storage = "_TransmissionType", DbType = "Decimal(18,0)")]
    public Nullable<int> TransmissionType_ID
    {
        get
        {
            return this._TransmissionType;
        }
        set
        {
            if ((this._TransmissionType != value))
            {
                this.SendPropertyChanging();
                this._TransmissionType = value;
                this.SendPropertyChanged("TransmissionType_ID");
            }
        }
    }

    [Column(Name = "[Объем двигателя]", Storage = "_EngineVolume", DbType = "Decimal(38,0)")]
    public Nullable<int> EngineVolume
    {
        get
        {
            return this._EngineVolume;
        }
        set
        {
            if ((this._EngineVolume != value))
            {
                this.SendPropertyChanging();
                this._EngineVolume = value;
                this.SendPropertyChanged("EngineVolume");
            }
        }
    }

    [Column(Name = "[Мощность двигателя]", Storage = "_EnginePower", DbType = "Decimal(38,0)")]
    public Nullable<int> EnginePower
    {
        get
        {
            return this._EnginePower;
        }
        set
        {
            if ((this._EnginePower != value))
            {
                this.SendPropertyChanging();
                this._EnginePower = value;
                this.SendPropertyChanged("EnginePower");
            }
        }
    }

    [Column(Name = "[Тип топлива]", Storage = "_FuelType", DbType = "Decimal(18,0)")]
    public Nullable<int> FuelType_ID
    {
        get
        {
            return this._FuelType;
        }
        set
        {
            if ((this._FuelType != value))
            {
                this.SendPropertyChanging();
                this._FuelType = value;
                this.SendPropertyChanged("FuelType_ID");
            }
        }
    }

    [Column(Name = "[Пробег]", Storage = "_Kilometers", DbType = "Decimal(38,0)")]
    public Nullable<int> Kilometers
    {
        get
        {
            return this._Kilometers;
        }
        set
        {
            if ((this._Kilometers != value))
            {
                this.SendPropertyChanging();
                this._Kilometers = value;
                this.SendPropertyChanged("Kilometers");
            }
        }
    }

    [Column(Name = "[Цвет]", Storage = "_Color", DbType = "NVarChar(255)")]
    public string Color
    {
        get
        {
            return this._Color;
        }
        set
        {
            if ((this._Color != value))
            {
                this.SendPropertyChanging();
                this._Color = value;
                this.SendPropertyChanged("Color");
            }
        }
    }

    [Column(Name = "[Город]", Storage = "_City", DbType = "Decimal(18,0)")]
    public Nullable<int> City_ID
    {
        get
        {
            return this._City;
        }
        set
        {
            if ((this._City != value))
            {
                this.SendPropertyChanging();
                this._City = value;
                this.SendPropertyChanged("City_ID");
            }
        }
    }

    [Column(Name = "[Раздел]", Storage = "_MessageCategory", DbType = "Decimal(18,0)")]
    public Nullable<int> MessageCategory_ID
    {
        get
        {
            return this._MessageCategory;
        }
        set
        {
            if ((this._MessageCategory != value))
            {
                this.SendPropertyChanging();
                this._MessageCategory = value;
                this.SendPropertyChanged("MessageCategory_ID");
            }
        }
    }

    [Column(Name = "[Заголовок]", Storage = "_Title", DbType = "NVarChar(255)")]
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
                this.SendPropertyChanging();
                this._Title = value;
                this.SendPropertyChanged("Title");
            }
        }
    }

    [Column(Name = "[Год выпуска]", Storage = "_Year", DbType = "Decimal(38,0)")]
    public Nullable<int> Year
    {
        get
        {
            return this._Year;
        }
        set
        {
            if ((this._Year != value))
            {
                this.SendPropertyChanging();
                this._Year = value;
                this.SendPropertyChanged("Year");
            }
        }
    }

    /// <summary>
    /// Links a message to a brand through Brand_ID, matched against CarBrand.Id. This side holds
    /// the foreign key.
    /// </summary>
    [Association(Name = "Brand_MessageBoard", Storage = "_Brand1", ThisKey = "Brand_ID", OtherKey = "Id", IsForeignKey = true)]
    public CarBrand Brand
    {
        get
        {
            return this._Brand1.Entity;
        }
        set
        {
            CarBrand previousValue = this._Brand1.Entity;
            // The setter also runs when the value is unchanged but the reference was never loaded
            // or assigned. For example, a first assignment of null still clears _Brand and fires
            // the events.
            if (((previousValue != value)
                        || (this._Brand1.HasLoadedOrAssignedValue == false)))
            {
                this.SendPropertyChanging();
                if ((previousValue != null))
                {
                    // The held entity is cleared before leaving the old brand's collection. If
                    // that removal sets this property again, the nested call finds no previous
                    // value to detach.
                    this._Brand1.Entity = null;
                    previousValue.MessagesBoard.Remove(this);
                }
                // The new entity is stored before it is added to the brand's MessagesBoard, so the
                // reference is already set during that Add.
                this._Brand1.Entity = value;
                if ((value != null))
                {
                    value.MessagesBoard.Add(this);
                    // The key is copied from the new brand. Assigning a brand whose Id is 7 makes
                    // Brand_ID 7, and assigning null below resets it to null.
                    this._Brand = value.Id;
                }
                else
                {
                    this._Brand = default(Nullable<int>);
                }
                this.SendPropertyChanged("Brand");
            }
        }
    }

    /// <summary>
    /// Same synchronisation as Brand: it updates the old and new TransmissionType's MessagesBoard
    /// and the TransmissionType_ID key.
    /// </summary>
    [Association(Name = "TransmissionType_MessageBoard", Storage = "_TransmissionType1", ThisKey = "TransmissionType_ID", OtherKey = "Id", IsForeignKey = true)]
    public TransmissionType TransmissionType
    {
        get
        {
            return this._TransmissionType1.Entity;
        }
        set
        {
            TransmissionType previousValue = this._TransmissionType1.Entity;
            if (((previousValue != value)
                        || (this._TransmissionType1.HasLoadedOrAssignedValue == false)))
            {
                this.SendPropertyChanging();
                if ((previousValue != null))
                {
                    this._TransmissionType1.Entity = null;
                    previousValue.MessagesBoard.Remove(this);
                }
                this._TransmissionType1.Entity = value;
                if ((value != null))
                {
                    value.MessagesBoard.Add(this);
                    this._TransmissionType = value.Id;
                }
                else
                {
                    this._TransmissionType = default(Nullable<int>);
                }
                this.SendPropertyChanged("TransmissionType");
            }
        }
    }

    /// <summary>
    /// Same pattern as Brand, keeping FuelType_ID and each fuel type's MessagesBoard in step.
    /// </summary>
    [Association(Name = "FuelType_MessageBoard", Storage = "_FuelType1", ThisKey = "FuelType_ID", OtherKey = "Id", IsForeignKey = true)]
    public FuelType FuelType
    {
        get
        {
            return this._FuelType1.Entity;
        }
        set
        {
            FuelType previousValue = this._FuelType1.Entity;
            if (((previousValue != value)
                        || (this._FuelType1.HasLoadedOrAssignedValue == false)))
            {
                this.SendPropertyChanging();
                if ((previousValue != null))
                {
                    this._FuelType1.Entity = null;
                    previousValue.MessagesBoard.Remove(this);
                }
                this._FuelType1.Entity = value;
                if ((value != null))
                {
                    value.MessagesBoard.Add(this);
                    this._FuelType = value.Id;
                }
                else
                {
                    this._FuelType = default(Nullable<int>);
                }
                this.SendPropertyChanged("FuelType");
            }
        }
    }

    /// <summary>
    /// Same pattern as Brand, keeping City_ID and each city's MessagesBoard in step.
    /// </summary>
    [Association(Name = "City_MessageBoard", Storage = "_City1", ThisKey = "City_ID", OtherKey = "Id", IsForeignKey = true)]
    public City City
    {
        get
        {
            return this._City1.Entity;
        }
        set
        {
            City previousValue = this._City1.Entity;
            if (((previousValue != value)
                        || (this._City1.HasLoadedOrAssignedValue == false)))
            {
                this.SendPropertyChanging();
                if ((previousValue != null))
                {
                    this._City1.Entity = null;
                    previousValue.MessagesBoard.Remove(this);
                }
                this._City1.Entity = value;
                if ((value != null))
                {
                    value.MessagesBoard.Add(this);
                    this._City = value.Id;
                }
                else
                {
                    this._City = default(Nullable<int>);
                }
                this.SendPropertyChanged("City");
            }
        }
    }

    /// <summary>
    /// Same pattern as Brand for the category. OnValidate later requires this category to have a
    /// parent when the message is inserted.
    /// </summary>
    [Association(Name = "MessageCategory_MessageBoard", Storage = "_MessageCategory1", ThisKey = "MessageCategory_ID", OtherKey = "Id", IsForeignKey = true)]
    public MessageBoardCategory MessageCategory
    {
        get
        {
            return this._MessageCategory1.Entity;
        }
        set
        {
            MessageBoardCategory previousValue = this._MessageCategory1.Entity;
            if (((previousValue != value)
                        || (this._MessageCategory1.HasLoadedOrAssignedValue == false)))
            {
                this.SendPropertyChanging();
                if ((previousValue != null))
                {
                    this._MessageCategory1.Entity = null;
                    previousValue.MessagesBoard.Remove(this);
                }
                this._MessageCategory1.Entity = value;
                if ((value != null))
                {
                    value.MessagesBoard.Add(this);
                    this._MessageCategory = value.Id;
                }
                else
                {
                    this._MessageCategory = default(Nullable<int>);
                }
                this.SendPropertyChanged("MessageCategory");
            }
        }
    }

    /// <summary>
    /// One-to-many link from this message's Id to MessageBoardPhoto.Message_ID.
    /// </summary>
    [Association(Name = "Message_MessageBoardPhoto", Storage = "_MessageBoardPhotos", ThisKey = "Id", OtherKey = "Message_ID")]
    public EntitySet<MessageBoardPhoto> MessageBoardPhotos
    {
        get { return this._MessageBoardPhotos; }
        // Assign replaces the set's contents rather than the set object, so the attach and detach
        // callbacks keep working for the new items.
        set { this._MessageBoardPhotos.Assign(value); }
    }

    /// <summary>
    /// Links StatusTypeId to StatusType.Id.
    /// </summary>
    [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
    public StatusType StatusType
    {
        get
        {
            return this._StatusType.Entity;
        }
        set
        {
            // This setter only swaps the held entity. StatusTypeId keeps its value, and no
            // collection on the status side is touched.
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

    /// <summary>
    /// Every changing notification uses one shared args object with an empty property name, so no
    /// allocation happens per change.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
        if ((this.PropertyChanging != null))
        {
            // Nothing is raised when no handler is attached.
            this.PropertyChanging(this, emptyChangingEventArgs);
        }
    }

    /// <summary>
    /// Unlike the changing event, each changed event gets fresh args carrying the property name.
    /// </summary>
    protected virtual void SendPropertyChanged(String propertyName)
    {
        if ((this.PropertyChanged != null))
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Runs when a photo is added to MessageBoardPhotos. It reports a pending change on this
    /// message, then points the photo back at it.
    /// </summary>
    private void attach_MessageBoardPhotos(MessageBoardPhoto entity)
    {
        this.SendPropertyChanging();
        entity.Message = this;
    }

    /// <summary>
    /// Runs when a photo is removed from MessageBoardPhotos. It clears the photo's back-reference.
    /// </summary>
    private void detach_MessageBoardPhotos(MessageBoardPhoto entity)
    {
        this.SendPropertyChanging();
        entity.Message = null;
    }

    /// <summary>
    /// LINQ to SQL calls this with the pending action while changes are submitted. Only inserts are
    /// checked, so updates and deletes pass through untouched.
    /// </summary>
    void OnValidate(System.Data.Linq.ChangeAction action)
    {
        if (action == ChangeAction.Insert)
        {
            // The null test comes first, and || short-circuits, so a null category throws without
            // a query. Single throws InvalidOperationException if no category, or more than one,
            // has the given Id.
            if ((MessageCategory_ID == null)
                || (LinqHelper.Context.MessageBoardCategories.Single(x => x.Id == this.MessageCategory_ID).Parent_ID == null))
            {
                // Throwing here aborts SubmitChanges. A message must point at a category that has
                // a parent; a top-level category whose Parent_ID is null is refused.
                throw new BusinessLogicException("Сообщения привязываются только ко 2-му уровню", null);
            }
        }
    }


    /// <summary>
    /// Queues the message for insert and submits at once, so OnValidate runs and may throw
    /// BusinessLogicException from inside SubmitChanges.
    /// </summary>
    public static void Add(MessageBoard item)
    {
        LinqHelper.Context.MessagesBoard.InsertOnSubmit(item);
        LinqHelper.Context.SubmitChanges();
    }

    /// <summary>
    /// Загрузка всех сообщений
    /// </summary>
    /// <returns></returns>
    public static List<MessageData> GetAll()
    {
        // The newest message comes first by Created. The query runs only at ToList below.
        var query = LinqHelper.Context.MessagesBoard.OrderByDescending(m => m.Created)
                       .Select(m => new MessageData
                                    {
                                        Id = m.Id,
                                        Title = m.Title,
                                        Body = m.Description,
                                        Date = m.Created,
                                        User = m.UserOrCompany != null ? new SiteMember(m.UserOrCompany.Value) : null,
                                        City = m.City,
                                        Phone = m.Phone,
                                        Email = m.Email,
                                        FirstCategory = m.MessageCategory.Parent,
                                        SecondCategory = m.MessageCategory
                                    });
        return query.ToList();
    }

    /// <summary>
    /// Загружает одно сообщение по Id
    /// </summary>
    /// <param name="messageID"></param>
    /// <returns></returns>
    public static MessageData GetOne(int messageID)
    {
        // An id of zero or less returns null without querying.
        if (messageID > 0)
        {
            IQueryable<MessageData> query =  LinqHelper.Context.MessagesBoard.Where(m => m.Id == messageID)
                       .Select(m => new MessageData
                                    {
                                        Id = m.Id,
                                        Title = m.Title,
                                        Body = m.Description,
                                        Date = m.Created,
                                        User = new SiteMember(m.UserOrCompany.Value),
                                        City = m.City,
                                        Phone = m.Phone,
                                        Email = m.Email,
                                        FirstCategory = m.MessageCategory.Parent,
                                        SecondCategory = m.MessageCategory,
                                        Price = m.Price != null ? m.Price.Value : 0,
                                        Photos = m.MessageBoardPhotos.ToList(),
                                        Year = m.Year != null ? m.Year.Value : 0,
                                        Engine = String.Format("{0} куб.см. {1} л.с. {2}",
                                            m.EngineVolume != null ? m.EngineVolume.Value : 0,
                                            m.EnginePower != null ? m.EnginePower.Value : 0,
                                            m.FuelType.Name),
                                        Kilometers = m.Kilometers != null ? m.Kilometers.Value : 0,
                                        Color = m.Color,
                                        KPP = m.TransmissionType.Name,
                                        Brand = m.Brand.Title,
                                        Model = m.Model
                                    });
            // SingleOrDefault gives null when no row has this id. Id is the primary key, so at
            // most one row can match.
            return query.SingleOrDefault();

        }
        return null;
    }

    /// <summary>
    /// Последние добавленные объявления пользователя
    /// </summary>
    /// <param name="count"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public static List<MessageMajorData> GetLastAddedMessageMajorDataByUserId(int count, int id)
    {
        // Keeps only messages owned by id and sorts the newest first, so Take below keeps the
        // count most recent. A count of 0 gives an empty list.
        var query = LinqHelper.Context.MessagesBoard.Where(m=> m.UserOrCompany.Value == id ).OrderByDescending(m => m.Created)
                       .Select(m => new MessageMajorData()                                  
                                    {
                                        Id = m.Id,
                                        Title = m.Title,
                                        Date = m.Created,
                                        User = new SiteMember(m.UserOrCompany.Value),
                                        FirstCategory = m.MessageCategory.Parent,
                                        SecondCategory = m.MessageCategory
                                    });
        return query.Take(count).ToList();
    }
    
    public static void Update(MessageBoard mb)
    {
        // Null or unsaved messages (Id below 1) are ignored.
        if (mb == null  || mb.Id < 1)
            return;
        
        // Submits every pending change tracked by the context, not only those on mb.
        LinqHelper.Context.SubmitChanges();
    }

    /// <summary>
    /// Извлекает сообщение, если пользователь ему принадлежит
    /// </summary>
    /// <param name="messageID"></param>
    /// <param name="login"></param>
    /// <returns></returns>
    public static MessageBoard GetByUser(int messageID, string login)
    {
        // A zero id, or a null or empty login, returns null with no query.
        if (messageID == 0 || String.IsNullOrEmpty(login)) return null;
        
        // The login is resolved to a member whose Id is compared with the owner column.
        var msgUser = new SiteMember(login);
        // A message with no owner reads as 0, so it matches only a member whose Id is 0. An id
        // that exists but belongs to someone else also gives null.
        return LinqHelper.Context.MessagesBoard.SingleOrDefault(x => x.Id == messageID && x.UserOrCompany.GetValueOrDefault(0) == msgUser.Id);
    }
    
    public static void Delete(int messageID)
    {
        // A zero id is ignored.
        if (messageID == 0) return;

        // The login of the current thread principal decides ownership, so a message owned by
        // another user is not found and nothing is deleted.
        MessageBoard contentItem =  GetByUser(messageID, System.Threading.Thread.CurrentPrincipal.Identity.Name);
        if (contentItem != null)
        {
            // Photo ids are copied into a list first. Deleting photos one by one then cannot
            // disturb the sequence being looped over.
            var photosIds = contentItem.MessageBoardPhotos.Select(x => x.Id).ToList();
            if (photosIds.Count() > 0)
            {
                foreach (var id in photosIds)
                {
                    // Each photo is removed through MessageBoardPhoto.DeletePhoto before the
                    // message itself is queued for deletion.
                    MessageBoardPhoto.DeletePhoto(id);
                }
            }
            // The message delete is queued and submitted together with any other pending changes
            // in the context.
            LinqHelper.Context.MessagesBoard.DeleteOnSubmit(contentItem);
            LinqHelper.Context.SubmitChanges();
        }
        
    }

    private void OnLoaded()
    {
    }

    private void OnCreated()
    {
        // The fields are set directly, so a new instance starts visible and not archived without
        // raising change events.
        _Visible = true;
        _Archive = false;
        // The initial status id comes from Common.Consts.WephSiteStatusId.
        _StatusTypeId = Common.Consts.WephSiteStatusId;
        // Every construction queries the status table. Single throws InvalidOperationException
        // when no row, or more than one, has that id.
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n=> n.Id == _StatusTypeId);
    }

    /// <summary>
    /// A static initializer, so it is ready before any instance raises its first changing event.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

    

    /// <summary>
    /// Short listing shape filled by GetLastAddedMessageMajorDataByUserId. FirstCategory holds the
    /// parent of SecondCategory.
    /// </summary>
    public class MessageMajorData
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public DateTime Date { get; set; }
        public SiteMember User { get; set; }
        public MessageBoardCategory FirstCategory { get; set; }
        public MessageBoardCategory SecondCategory { get; set; }
    }

    /// <summary>
    /// Detail shape. GetOne fills every member, while GetAll fills only the listing members and
    /// leaves Price, Photos and the vehicle fields at their defaults.
    /// </summary>
    public class MessageData
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public DateTime Date { get; set; }
        public SiteMember User { get; set; }
        public City City { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public int Price { get; set; }
        public MessageBoardCategory FirstCategory { get; set; }
        public MessageBoardCategory SecondCategory { get; set; }
        public List<MessageBoardPhoto> Photos { get; set; }
        /// <summary>
        /// Год выпуска
        /// </summary>
        public int Year { get; set; }
        /// <summary>
        /// Built in GetOne from engine volume, engine power and fuel type name in one formatted
        /// string.
        /// </summary>
        public string Engine { get; set; }
        public int Kilometers { get; set; }
        public string Color { get; set; }
        /// <summary>
        /// The transmission type name taken from TransmissionType.Name.
        /// </summary>
        public string KPP { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
    }
}
