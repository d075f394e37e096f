/*
 * Maps one company row of a content table to a LINQ to SQL entity and adds account and
 * office-search helpers on top of it. Every mapped setter raises PropertyChanging before and
 * PropertyChanged after a real change, and the association setters and EntitySet callbacks keep
 * both ends of each relation pointing at each other. The selector properties wrap the join-table
 * sets so that callers can add or remove services and brands by entity. The static helpers all
 * read and write through the shared LinqHelper.Context. The constructor already queries that
 * context, so it must be usable before any Company is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Web;
using DataLayer;
using DataLayer.Models;
using SELBEVAN.Verticals.Infinity.Entities;

/// <summary>
/// The Table attribute binds the class to its table, and each Column attribute below names the
/// backing field that LINQ to SQL reads and writes directly through Storage.
/// </summary>
[Table(Name = "dbo.CONTENT_292_LIVE")]
public class Company : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
{
    /// <summary>
    /// A single shared instance with an empty property name is passed on every PropertyChanging
    /// raise. It reports that some property is about to change, which is enough for change tracking
    /// to snapshot the entity before its first edit.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

    /// <summary>
    /// Backing fields named in the Storage settings. Materialized rows are written straight into
    /// them, so loading raises no change notifications.
    /// </summary>
    private int _Id;
    private int _StatusTypeId;
    private bool _Visible;
    private bool _Archive;
    private DateTime _Created;
    private DateTime _Modified;
    private int _LastModifiedBy;
    private string _Login;
    private string _Title;
    /// <summary>
    /// Holds the raw city key exposed as City_ID, while _City1 holds the referenced City entity
    /// itself. The City setter updates both.
    /// </summary>
    private int? _City;
    private string _Address;
    private string _Phone;
    private string _Fax;
    private string _Schedule;
    private string _Site;
    private int? _Priority;
    private string _Password;
    private string _ActivationKey;
    private bool? _Status;
    private string _Email;
    private DateTime? _ActivationKeyDate;
    private bool? _ActivationKeyConfirmed;
    /// <summary>
    /// Raw type key exposed as Type_ID. It is paired with _Type1 in the same way that _City is
    /// paired with _City1.
    /// </summary>
    private int? _Type;
    /// <summary>
    /// Deferred references for the two foreign-key associations. Each starts as a default EntityRef
    /// that holds no value yet.
    /// </summary>
    private EntityRef<City> _City1;
    private EntityRef<UserType> _Type1;
    /// <summary>
    /// Child collections keyed on this company's Id. Each one is created in the constructor with
    /// its own attach and detach callbacks.
    /// </summary>
    private EntitySet<CompanyToService> _CompaniesToServices;
    private EntitySet<CompanyToAutoServiceBrand> _CompanyToAutoServiceBrands;
    private EntitySet<CompanyAutoPartsBrand> _CompanyAutoPartsBrands;
    private EntitySet<Album> _Albums;
    private EntitySet<Office> _Offices;
    private EntitySet<Rating> _Ratings;
    private EntitySet<Comment> _Comments;
    /// <summary>
    /// A second Comment collection. _Comments joins on Company_old_ID and this one joins on
    /// Company_ID, so the same Comment type can appear under either relation.
    /// </summary>
    private EntitySet<Comment> _CompanyComments;
    private EntitySet<PddLog> _PddLogs;
    private EntitySet<PddStatistic> _PddStatistics;
    private EntitySet<GarageCar> _Garage;
    private EntityRef<StatusType> _StatusType;

    #region fields

    /// <summary>
    /// Lazily built wrappers over the join-table sets. They stay null until the matching property
    /// getter first runs, and that instance is reused afterwards.
    /// </summary>
    private ListSelector<CompanyToService, Service> _Services = null;
    private ListSelector<CompanyToAutoServiceBrand, CarBrand> _AutoServiceBrands = null;
    private ListSelector<CompanyAutoPartsBrand, CarBrand> _AutoPartsBrands = null;

    #endregion

    public Company()
    {
        _City1 = default(EntityRef<City>);
        _Type1 = default(EntityRef<UserType>);
        // The callbacks passed here run whenever an item enters or leaves the set, and they set or
        // clear that child's back-reference to this company.
        _CompaniesToServices = new EntitySet<CompanyToService>(attach_CompaniesToServices, detach_CompaniesToServices);
        _CompanyToAutoServiceBrands = new EntitySet<CompanyToAutoServiceBrand>(attach_CompanyToAutoServiceBrands, detach_CompanyToAutoServiceBrands);
        _CompanyAutoPartsBrands = new EntitySet<CompanyAutoPartsBrand>(attach_CompanyAutoPartsBrands, detach_CompanyAutoPartsBrands);
        _Albums = new EntitySet<Album>(attach_Albums, detach_Albums);
        _Offices = new EntitySet<Office>(attach_Offices, detach_Offices);
        _Ratings = new EntitySet<Rating>(attach_Ratings, detach_Ratings);
        _Comments = new EntitySet<Comment>(attach_Comments, detach_Comments);
        _CompanyComments = new EntitySet<Comment>(attach_CompanyComments, detach_CompanyComments);
        _PddLogs = new EntitySet<PddLog>(attach_PddLogs, detach_PddLogs);
        _PddStatistics = new EntitySet<PddStatistic>(attach_PddStatistics, detach_PddStatistics);
        _Garage = new EntitySet<GarageCar>(attach_Garage, detach_Garage);
        _StatusType = default(EntityRef<StatusType>);
        // Runs last, after every EntitySet exists, because it assigns defaults and loads the
        // default status entity from the shared context.
        OnCreated();
    }

    #region Mapping

    /// <summary>
    /// The database generates this identity key. AutoSync.OnInsert copies the generated value back
    /// into _Id after an insert, so Id is 0 on a company that has not been inserted yet.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id
    {
        get { return _Id; }
        set
        {
            // Every mapped setter follows the same order: compare, raise changing, assign, raise
            // changed. Assigning an equal value is skipped, so it neither marks the entity dirty
            // nor notifies listeners.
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
    /// The bool is stored in a Decimal column, and the provider converts it on read and write. The
    /// decimal VISIBLE wrapper near the end of the class uses 1 and 0 for the same flag.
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

    [Column(Name = "[Логин]", Storage = "_Login", DbType = "NVarChar(20)")]
    public string Login
    {
        get { return _Login; }
        set
        {
            if (_Login != value)
            {
                SendPropertyChanging();
                _Login = value;
                SendPropertyChanged("Login");
            }
        }
    }

    [Column(Name = "[Название]", Storage = "_Title", DbType = "NVarChar(255)")]
    public string Title
    {
        get { return _Title; }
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
    /// Setting this key changes only _City and leaves any City entity already held in _City1 as it
    /// is. Assigning City updates the key and the reference together.
    /// </summary>
    [Column(Name = "[Город]", Storage = "_City", DbType = "Decimal(18,0)")]
    public int? City_ID
    {
        get { return _City; }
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
        get { return _Address; }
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
        get { return _Phone; }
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
        get { return _Fax; }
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
        get { return _Schedule; }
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

    [Column(Name = "[Сайт]", Storage = "_Site", DbType = "NVarChar(255)")]
    public string Site
    {
        get { return _Site; }
        set
        {
            if (_Site != value)
            {
                SendPropertyChanging();
                _Site = value;
                SendPropertyChanged("Site");
            }
        }
    }

    /// <summary>
    /// Nullable ranking value. GetOffices copies it into each result row and sorts ascending by it.
    /// </summary>
    [Column(Name = "[Приоритетность]", Storage = "_Priority", DbType = "Decimal(38,0)")]
    public int? Priority
    {
        get { return _Priority; }
        set
        {
            if (_Priority != value)
            {
                SendPropertyChanging();
                _Priority = value;
                SendPropertyChanged("Priority");
            }
        }
    }

    [Column(Name = "[Пароль]", Storage = "_Password", DbType = "NVarChar(255)")]
    public string Password
    {
        get { return _Password; }
        set
        {
            if (_Password != value)
            {
                SendPropertyChanging();
                _Password = value;
                SendPropertyChanged("Password");
            }
        }
    }

    [Column(Name = "[Ключ активации]", Storage = "_ActivationKey", DbType = "NVarChar(255)")]
    public string ActivationKey
    {
        get { return _ActivationKey; }
        set
        {
            if (_ActivationKey != value)
            {
                // Runs before the change notifications for the key itself. It stamps
                // ActivationKeyDate with the current time and resets ActivationKeyConfirmed to
                // false through their own setters, so each new key restarts the activation window.
                OnActivationKeyChanging(value);
                SendPropertyChanging();
                _ActivationKey = value;
                SendPropertyChanged("ActivationKey");
            }
        }
    }

    /// <summary>
    /// Nullable flag. Authenticate only accepts companies whose Status is true, and ActivateAccount
    /// sets it to true.
    /// </summary>
    [Column(Name = "[Статус]", Storage = "_Status", DbType = "Decimal(18,0)")]
    public bool? Status
    {
        get { return _Status; }
        set
        {
            if (_Status != value)
            {
                SendPropertyChanging();
                _Status = value;
                SendPropertyChanged("Status");
            }
        }
    }

    [Column(Name = "[Email]", Storage = "_Email", DbType = "NVarChar(255)")]
    public string Email
    {
        get { return _Email; }
        set
        {
            if (_Email != value)
            {
                SendPropertyChanging();
                _Email = value;
                SendPropertyChanged("Email");
            }
        }
    }

    [Column(Name = "[Дата генерации ключа активации]", Storage = "_ActivationKeyDate", DbType = "DateTime")]
    public DateTime? ActivationKeyDate
    {
        get { return _ActivationKeyDate; }
        set
        {
            if (_ActivationKeyDate != value)
            {
                SendPropertyChanging();
                _ActivationKeyDate = value;
                SendPropertyChanged("ActivationKeyDate");
            }
        }
    }

    /// <summary>
    /// Only an explicit false counts as unconfirmed in ActivationOfNewUserExpired. A null value
    /// never makes activation expire.
    /// </summary>
    [Column(Name = "[Ключ активации потвержден]", Storage = "_ActivationKeyConfirmed", DbType = "Decimal(18,0)")]
    public bool? ActivationKeyConfirmed
    {
        get { return _ActivationKeyConfirmed; }
        set
        {
            if (_ActivationKeyConfirmed != value)
            {
                SendPropertyChanging();
                _ActivationKeyConfirmed = value;
                SendPropertyChanged("ActivationKeyConfirmed");
            }
        }
    }

    [Column(Name = "[Тип]", Storage = "_Type", DbType = "Decimal(18,0)")]
    public int? Type_ID
    {
        get { return _Type; }
        set
        {
            if (_Type != value)
            {
                SendPropertyChanging();
                _Type = value;
                SendPropertyChanged("Type_ID");
            }
        }
    }

    [Association(Name = "City_Company", Storage = "_City1", ThisKey = "City_ID", OtherKey = "Id", IsForeignKey = true)]
    public City City
    {
        get { return _City1.Entity; }
        set
        {
            City previousValue = _City1.Entity;
            // The HasLoadedOrAssignedValue test lets the first assignment run even when it equals
            // the unloaded default. That way, assigning null to a fresh entity still settles the
            // reference and clears the key.
            if (previousValue != value || !_City1.HasLoadedOrAssignedValue)
            {
                SendPropertyChanging();
                if (previousValue != null)
                {
                    // The reference is cleared before the old city's Companies.Remove. A nested
                    // call to this setter with null would then find previousValue null, fail the
                    // condition above and do nothing.
                    _City1.Entity = null;
                    previousValue.Companies.Remove(this);
                }
                _City1.Entity = value;
                if (value != null)
                {
                    value.Companies.Add(this);
                    // The key is copied from the new entity. For example, assigning a City whose
                    // Id is 7 sets City_ID to 7, and assigning null sets it back to null.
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

    [Association(Name = "Type_Company", Storage = "_Type1", ThisKey = "Type_ID", OtherKey = "Id", IsForeignKey = true)]
    public UserType Type
    {
        get { return _Type1.Entity; }
        set
        {
            UserType previousValue = _Type1.Entity;
            // Follows the same sequence as the City setter: detach from the old UserType's
            // Companies, attach to the new one, then copy its Id into _Type or clear it.
            if (previousValue != value || !_Type1.HasLoadedOrAssignedValue)
            {
                SendPropertyChanging();
                if (previousValue != null)
                {
                    _Type1.Entity = null;
                    previousValue.Companies.Remove(this);
                }
                _Type1.Entity = value;
                if (value != null)
                {
                    value.Companies.Add(this);
                    _Type = value.Id;
                }
                else
                {
                    _Type = default(int?);
                }
                SendPropertyChanged("Type");
            }
        }
    }

    [Association(Name = "Company_14", Storage = "_CompaniesToServices", ThisKey = "Id", OtherKey = "Company_ID")]
    public EntitySet<CompanyToService> CompaniesToServices
    {
        get { return _CompaniesToServices; }
        // Assign replaces the contents of the existing set rather than the instance itself, so the
        // callbacks wired in the constructor stay attached.
        set { _CompaniesToServices.Assign(value); }
    }

    [Association(Name = "Company_15", Storage = "_CompanyToAutoServiceBrands", ThisKey = "Id", OtherKey = "Company_ID")]
    public EntitySet<CompanyToAutoServiceBrand> CompanyToAutoServiceBrands
    {
        get { return _CompanyToAutoServiceBrands; }
        set { _CompanyToAutoServiceBrands.Assign(value); }
    }

    [Association(Name = "Company_16", Storage = "_CompanyAutoPartsBrands", ThisKey = "Id", OtherKey = "Company_ID")]
    public EntitySet<CompanyAutoPartsBrand> CompanyAutoPartsBrands
    {
        get { return _CompanyAutoPartsBrands; }
        set { _CompanyAutoPartsBrands.Assign(value); }
    }

    [Association(Name = "Company_Album", Storage = "_Albums", ThisKey = "Id", OtherKey = "Company_ID")]
    public EntitySet<Album> Albums
    {
        get { return _Albums; }
        set { _Albums.Assign(value); }
    }

    [Association(Name = "Company_Office", Storage = "_Offices", ThisKey = "Id", OtherKey = "Company_ID")]
    public EntitySet<Office> Offices
    {
        get { return _Offices; }
        set { _Offices.Assign(value); }
    }

    /// <summary>
    /// This relation joins on Companies_ID, and its callbacks set the child's Companies property
    /// rather than a Company property.
    /// </summary>
    [Association(Name = "Companies_Rating", Storage = "_Ratings", ThisKey = "Id", OtherKey = "Companies_ID")]
    public EntitySet<Rating> Ratings
    {
        get { return _Ratings; }
        set { _Ratings.Assign(value); }
    }

    /// <summary>
    /// Joins comments through Company_old_ID. Its callbacks set Comment.Company_old, which keeps it
    /// apart from CompanyComments.
    /// </summary>
    [Association(Name = "Company_old_Comment", Storage = "_Comments", ThisKey = "Id", OtherKey = "Company_old_ID")]
    public EntitySet<Comment> Comments
    {
        get { return _Comments; }
        set { _Comments.Assign(value); }
    }

    [Association(Name = "Company_Comment", Storage = "_CompanyComments", ThisKey = "Id", OtherKey = "Company_ID")]
    public EntitySet<Comment> CompanyComments
    {
        get { return _CompanyComments; }
        set { _CompanyComments.Assign(value); }
    }

    [Association(Name = "Company_PddLog", Storage = "_PddLogs", ThisKey = "Id", OtherKey = "Company_ID")]
    public EntitySet<PddLog> PddLogs
    {
        get { return _PddLogs; }
        set { _PddLogs.Assign(value); }
    }

    [Association(Name = "Company_PddStatistic", Storage = "_PddStatistics", ThisKey = "Id", OtherKey = "Company_ID")]
    public EntitySet<PddStatistic> PddStatistics
    {
        get { return _PddStatistics; }
        set { _PddStatistics.Assign(value); }
    }

    [Association(Name = "Company_GarageCar", Storage = "_Garage", ThisKey = "Id", OtherKey = "Company_ID")]
    public EntitySet<GarageCar> Garage
    {
        get { return _Garage; }
        set { _Garage.Assign(value); }
    }

    [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
    public StatusType StatusType
    {
        get { return _StatusType.Entity; }
        set
        {
            // Unlike City and Type, this setter only swaps the referenced entity. It does not
            // write _StatusTypeId and does not touch any collection on StatusType.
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
    /// Safe to call with no subscribers because of the null check. It is virtual, so a subclass can
    /// add its own work around the raise.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
        if (PropertyChanging != null)
            PropertyChanging(this, emptyChangingEventArgs);
    }

    /// <summary>
    /// Unlike the changing event, this allocates fresh arguments that carry the property name, so
    /// listeners can tell which value changed.
    /// </summary>
    protected virtual void SendPropertyChanged(string propertyName)
    {
        if (PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Called by the EntitySet when an item is added to it. It raises changing on this company
    /// first, then points the child's Company at this instance.
    /// </summary>
    private void attach_CompaniesToServices(CompanyToService entity)
    {
        SendPropertyChanging();
        entity.Company = this;
    }

    /// <summary>
    /// Called when an item is removed from the set, and it clears the child's Company reference.
    /// </summary>
    private void detach_CompaniesToServices(CompanyToService entity)
    {
        SendPropertyChanging();
        entity.Company = null;
    }

    private void attach_CompanyToAutoServiceBrands(CompanyToAutoServiceBrand entity)
    {
        SendPropertyChanging();
        entity.Company = this;
    }

    private void detach_CompanyToAutoServiceBrands(CompanyToAutoServiceBrand entity)
    {
        SendPropertyChanging();
        entity.Company = null;
    }

    private void attach_CompanyAutoPartsBrands(CompanyAutoPartsBrand entity)
    {
        SendPropertyChanging();
        entity.Company = this;
    }

    private void detach_CompanyAutoPartsBrands(CompanyAutoPartsBrand entity)
    {
        SendPropertyChanging();
        entity.Company = null;
    }

    private void attach_Albums(Album entity)
    {
        SendPropertyChanging();
        entity.Company = this;
    }

    private void detach_Albums(Album entity)
    {
        SendPropertyChanging();
        entity.Company = null;
    }

    private void attach_Offices(Office entity)
    {
        SendPropertyChanging();
        entity.Company = this;
    }

    private void detach_Offices(Office entity)
    {
        SendPropertyChanging();
        entity.Company = null;
    }

    /// <summary>
    /// Ratings link back through a property named Companies, which matches the Companies_ID key on
    /// the association.
    /// </summary>
    private void attach_Ratings(Rating entity)
    {
        SendPropertyChanging();
        entity.Companies = this;
    }

    private void detach_Ratings(Rating entity)
    {
        SendPropertyChanging();
        entity.Companies = null;
    }

    /// <summary>
    /// Pairs with the Company_old_ID association, so it sets Company_old rather than Company.
    /// </summary>
    private void attach_Comments(Comment entity)
    {
        SendPropertyChanging();
        entity.Company_old = this;
    }

    private void detach_Comments(Comment entity)
    {
        SendPropertyChanging();
        entity.Company_old = null;
    }

    private void attach_CompanyComments(Comment entity)
    {
        SendPropertyChanging();
        entity.Company = this;
    }

    private void detach_CompanyComments(Comment entity)
    {
        SendPropertyChanging();
        entity.Company = null;
    }

    private void attach_PddLogs(PddLog entity)
    {
        SendPropertyChanging();
        entity.Company = this;
    }

    private void detach_PddLogs(PddLog entity)
    {
        SendPropertyChanging();
        entity.Company = null;
    }

    private void attach_PddStatistics(PddStatistic entity)
    {
        SendPropertyChanging();
        entity.Company = this;
    }

    private void detach_PddStatistics(PddStatistic entity)
    {
        SendPropertyChanging();
        entity.Company = null;
    }

    private void attach_Garage(GarageCar entity)
    {
        SendPropertyChanging();
        entity.Company = this;
    }

    private void detach_Garage(GarageCar entity)
    {
        SendPropertyChanging();
        entity.Company = null;
    }

    #endregion

    #region Extensions

    public ListSelector<CompanyToService, Service> Services
    {
        get
        {
            // Built once and cached in _Services. The first lambda projects each join row to its
            // Service, the second adds a service and the third removes one, and all of them work
            // on a binding list taken from CompaniesToServices.
            return _Services ?? (_Services = CompaniesToServices.GetNewBindingList()
                .AsListSelector<CompanyToService, Service>(od => od.Service, (ods, p) =>
                    {
                        // A link is added only when none exists for this service, so adding the
                        // same service twice changes nothing. For example, with links for services
                        // 3 and 5, adding 5 does nothing and adding 8 appends one new link.
                        // Modified is bumped so that the company row is also saved.
                        var searched = ods.Where(od => od.Service_ID == p.Id);
                        if (searched.Count() == 0)
                        {
                            Modified = DateTime.Now;
                            ods.Add(new CompanyToService() { Company_ID = Id, Service = p });
                        }
                    }, (ods, p) =>
                    {
                        // The add path never creates a second link for one service, so Single
                        // finds the one match. Removing a service that is not linked does nothing.
                        var searched = ods.Where(od => od.Service_ID == p.Id);
                        if (searched.Count() > 0)
                        {
                            Modified = DateTime.Now;
                            var od = searched.Single();
                            // The join row is removed in three steps: first scheduled for deletion
                            // on the shared context, then passed to SaveRemovingInstruction, then
                            // dropped from the binding list. Nothing is deleted in the database
                            // until SubmitChanges runs.
                            LinqHelper.Context.CompaniesToServices.DeleteOnSubmit(od);
                            od.SaveRemovingInstruction();
                            ods.Remove(od);
                        }
                    }));
        }
    }

    /// <summary>
    /// Ids of the currently selected services as strings, in selector order.
    /// </summary>
    public string[] ServicesIDs
    {
        get
        {
            return
                Services.Select(n => n.Id.ToString()).ToArray();
        }
    }

    public string ServicesString
    {
        get
        {
            // Comma-joined ids. For example, services 3 and 8 give "3,8", and an empty selection
            // gives an empty string.
            return string.Join(",", ServicesIDs.ToArray());
        }
    }

    public ListSelector<CompanyToAutoServiceBrand, CarBrand> AutoServiceBrands
    {
        get
        {
            // Same add and remove pattern as Services, but over CompanyToAutoServiceBrands with
            // CarBrand items, matched by CarBrand_ID.
            return _AutoServiceBrands ?? (_AutoServiceBrands = CompanyToAutoServiceBrands.GetNewBindingList()
                .AsListSelector<CompanyToAutoServiceBrand, CarBrand>(od => od.CarBrand, (ods, p) =>
                {
                    var searched = ods.Where(od => od.CarBrand_ID == p.Id);
                    if (searched.Count() == 0)
                    {
                        Modified = DateTime.Now;
                        ods.Add(new CompanyToAutoServiceBrand() { Company_ID = Id, CarBrand = p });
                    }
                }, (ods, p) =>
                {
                    var searched = ods.Where(od => od.CarBrand_ID == p.Id);
                    if (searched.Count() > 0)
                    {
                        Modified = DateTime.Now;
                        var od = searched.Single();
                        LinqHelper.Context.CompanyToAutoServiceBrands.DeleteOnSubmit(od);
                        od.SaveRemovingInstruction();
                        ods.Remove(od);
                    }
                }));
        }
    }

    public string[] AutoServiceBrandsIDs
    {
        get
        {
            return
                AutoServiceBrands.Select(n => n.Id.ToString()).ToArray();
        }
    }

    public string AutoServiceBrandsString
    {
        get
        {
            return string.Join(",", AutoServiceBrandsIDs.ToArray());
        }
    }

    public ListSelector<CompanyAutoPartsBrand, CarBrand> AutoPartsBrands
    {
        get
        {
            // The same pattern again over CompanyAutoPartsBrands. It is a separate join table from
            // AutoServiceBrands even though both hold CarBrand items.
            return _AutoPartsBrands ?? (_AutoPartsBrands = CompanyAutoPartsBrands.GetNewBindingList()
                .AsListSelector<CompanyAutoPartsBrand, CarBrand>(od => od.CarBrand, (ods, p) =>
                {
                    var searched = ods.Where(od => od.CarBrand_ID == p.Id);
                    if (searched.Count() == 0)
                    {
                        Modified = DateTime.Now;
                        ods.Add(new CompanyAutoPartsBrand() { Company_ID = Id, CarBrand = p });
                    }
                }, (ods, p) =>
                {
                    var searched = ods.Where(od => od.CarBrand_ID == p.Id);
                    if (searched.Count() > 0)
                    {
                        Modified = DateTime.Now;
                        var od = searched.Single();
                        LinqHelper.Context.CompanyAutoPartsBrands.DeleteOnSubmit(od);
                        od.SaveRemovingInstruction();
                        ods.Remove(od);
                    }
                }));
        }
    }

    /// <summary>
    /// Comma-free array of selected parts-brand ids. AutoPartsBrandsString joins it the same way
    /// ServicesString does.
    /// </summary>
    public string[] AutoPartsBrandsIDs
    {
        get
        {
            return
                AutoPartsBrands.Select(n => n.Id.ToString()).ToArray();
        }
    }

    public string AutoPartsBrandsString
    {
        get
        {
            return string.Join(",", AutoPartsBrandsIDs.ToArray());
        }
    }

    public static List<Office> GetOfficesByCompanyId(int companyID)
    {
        // ToList runs the query immediately. A company with no offices yields an empty list, not
        // null.
        List<Office> offices =
            LinqHelper.Context.Offices.Where
            (x => x.Company_ID == companyID)
            .ToList();

        return offices;
    }

    /// <summary>
    /// Pages through offices matching the filters. In every filter argument, a 0 or empty
    /// searchText means that filter is not applied.
    /// </summary>
    public static List<OfficeShort> GetOffices(int brandId, int cityId, int serviceId, string searchText, int startRowIndex, int maximumRows)
    {
        // First source: offices offering a service tied to a car brand. brandId filters only this
        // source, and searchText matches either the office title or its company title.
        var query1 = LinqHelper.Context.CarBrand_OfficeService_Articles.Where(x =>
            (brandId == 0 || x.CarBrand_ID == brandId) &&
            (cityId == 0 || x.OfficeService.Office.City.Id == cityId) &&
            (serviceId == 0 || x.OfficeService.Service.Id == serviceId) &&
            (searchText == "" || (x.OfficeService.Office.Title.Contains(searchText) ||
                                  x.OfficeService.Office.Company.Title.Contains(searchText))))
            .Select(x => new OfficeShort
            {
                Id = x.OfficeService.Office.Id,
                CompanyId = x.OfficeService.Office.Company.Id,
                Title = x.OfficeService.Office.Title,
                CompanyTitle = x.OfficeService.Office.Company.Title,
                City = x.OfficeService.Office.City.Title,
                Address = x.OfficeService.Office.Address,
                Phone = x.OfficeService.Office.Phone,
                Priority = x.OfficeService.Office.Company.Priority,
                Schedule = x.OfficeService.Office.Schedule,
                Site = x.OfficeService.Office.Company.Site,
                Email = x.OfficeService.Office.Company.Email
            });

        // Second source: offices offering services without brand dependence, where
        // HasBrandDependence is null or false. brandId is ignored here, so these offices appear
        // whatever brand is chosen.
        var query2 = LinqHelper.Context.OfficeServices.Where(x =>
           (cityId == 0 || x.Office.City.Id == cityId) &&
           (x.Service.HasBrandDependence == null || x.Service.HasBrandDependence == false) &&
           (serviceId == 0 || (x.Service_ID.HasValue && x.Service_ID == serviceId)) &&
           (searchText == "" || (x.Office.Title.Contains(searchText) ||
                                  x.Office.Company.Title.Contains(searchText))))
           .Select(x => new OfficeShort
           {
               Id = x.Office.Id,
               CompanyId = x.Office.Company.Id,
               Title = x.Office.Title,
               CompanyTitle = x.Office.Company.Title,
               City = x.Office.City.Title,
               Address = x.Office.Address,
               Phone = x.Office.Phone,
               Priority = x.Office.Company.Priority,
               Schedule = x.Office.Schedule,
               Site = x.Office.Company.Site,
               Email = x.Office.Company.Email
           });

        // Union drops identical rows, and grouping on every projected field collapses any
        // remaining duplicates. Rows are then ordered by company Priority ascending and, within
        // equal priority, by CompanyId descending, so that paging is stable.
        var query = query1.Union(query2)
            .GroupBy(office => new
            {
                office.Id,
                office.CompanyId,
                office.Title,
                office.CompanyTitle,
                office.City,
                office.Address,
                office.Phone,
                office.Priority,
                office.Schedule,
                office.Site,
                office.Email
            }).OrderBy(gr => gr.Key.Priority).ThenByDescending(gr => gr.Key.CompanyId)
            .Select(gr => new OfficeShort()
            {
                Id = gr.Key.Id,
                Title = gr.Key.Title,
                City = gr.Key.City,
                Address = gr.Key.Address,
                Phone = gr.Key.Phone,
                Schedule = gr.Key.Schedule,
                Priority = gr.Key.Priority,
                CompanyId = gr.Key.CompanyId,
                CompanyTitle = gr.Key.CompanyTitle,
                Site = gr.Key.Site,
                Email = gr.Key.Email
            });

        // The query runs here. Skip and Take select the page, so startRowIndex 20 with maximumRows
        // 10 returns the 21st through 30th rows.
        return query.Skip(startRowIndex).Take(maximumRows).ToList();
    }

    /// <summary>
    /// Applies the same filters, union and grouping as GetOffices, without ordering or paging, so
    /// that the count matches the rows GetOffices can return. Any change to one query must be
    /// repeated in the other.
    /// </summary>
    public static int GetOfficesCount(int brandId, int cityId, int serviceId, string searchText)
    {
        var query1 = LinqHelper.Context.CarBrand_OfficeService_Articles.Where(x =>
                                                                  (brandId == 0 || x.CarBrand_ID == brandId) &&
                                                                  (cityId == 0 ||
                                                                   x.OfficeService.Office.City.Id == cityId) &&
                                                                  (serviceId == 0 ||
                                                                   x.OfficeService.Service.Id == serviceId) &&
                                                                  (searchText == "" ||
                                                                   (x.OfficeService.Office.Title.Contains(searchText) ||
                                                                    x.OfficeService.Office.Company.Title.Contains(
                                                                        searchText))))
            .Select(x => new OfficeShort
            {
                Id = x.OfficeService.Office.Id,
                CompanyId = x.OfficeService.Office.Company.Id,
                Title = x.OfficeService.Office.Title,
                CompanyTitle = x.OfficeService.Office.Company.Title,
                City = x.OfficeService.Office.City.Title,
                Address = x.OfficeService.Office.Address,
                Phone = x.OfficeService.Office.Phone,
                Priority = x.OfficeService.Office.Company.Priority,
                Schedule = x.OfficeService.Office.Schedule,
                Site = x.OfficeService.Office.Company.Site,
                Email = x.OfficeService.Office.Company.Email
            });

        var query2 = LinqHelper.Context.OfficeServices.Where(x =>
           (cityId == 0 || x.Office.City.Id == cityId) &&
           (x.Service.HasBrandDependence == null || x.Service.HasBrandDependence == false) &&
           (serviceId == 0 || (x.Service_ID.HasValue && x.Service_ID == serviceId)) &&
           (searchText == "" || (x.Office.Title.Contains(searchText) ||
                                  x.Office.Company.Title.Contains(searchText))))
           .Select(x => new OfficeShort
           {
               Id = x.Office.Id,
               CompanyId = x.Office.Company.Id,
               Title = x.Office.Title,
               CompanyTitle = x.Office.Company.Title,
               City = x.Office.City.Title,
               Address = x.Office.Address,
               Phone = x.Office.Phone,
               Priority = x.Office.Company.Priority,
               Schedule = x.Office.Schedule,
               Site = x.Office.Company.Site,
               Email = x.Office.Company.Email
           });

        var query = query1.Union(query2)
            .GroupBy(office => new
            {
                office.Id,
                office.CompanyId,
                office.Title,
                office.CompanyTitle,
                office.City,
                office.Address,
                office.Phone,
                office.Priority,
                office.Schedule,
                office.Site,
                office.Email
            }).Select(gr => gr.Key);

        // Counts the distinct grouped keys, meaning one per distinct office row rather than one
        // per matching service or brand link.
        return query.Count();
    }

    public static Company CurrentCompany
    {
        get
        {
            // Needs a current HTTP request with a User. An empty identity name yields null, and
            // otherwise the name is looked up as a company login.
            if (HttpContext.Current.User.Identity != null && !string.IsNullOrEmpty(HttpContext.Current.User.Identity.Name))
                return GetCompanyByLogin(HttpContext.Current.User.Identity.Name);
            else
                return null;
        }
    }

    /// <summary>
    /// Called only from the ActivationKey setter. The value argument is not read, and the date and
    /// confirmation flag are reset whatever the new key is.
    /// </summary>
    private void OnActivationKeyChanging(string value)
    {
        ActivationKeyDate = DateTime.Now;
        ActivationKeyConfirmed = false;
    }

    public static Company GetCompanyByLogin(string login)
    {
        // Both sides are lowercased, so the match ignores case. SingleOrDefault returns null when
        // nothing matches and throws if two logins differ only by case.
        if (!string.IsNullOrEmpty(login))
            return LinqHelper.Context.Companies.SingleOrDefault(x => x.Login.ToLower() == login.ToLower());
        else
            return null;
    }

    public static bool IsExist(int id)
    {
        // Ids of zero or less return false without querying the database.
        if (id > 0)
            return LinqHelper.Context.Companies.Any(x => x.Id == id);
        else
            return false;
    }

    public static bool IsExist(string login)
    {
        // Compares logins with a plain equality in the query, so case sensitivity follows the
        // database collation, unlike the lowercased lookup in GetCompanyByLogin.
        if (!string.IsNullOrEmpty(login))
            return LinqHelper.Context.Companies.Any(x => x.Login == login);
        else
            return false;
    }

    public static Company GetCompanyById(int id)
    {
        if (id > 0)
            return LinqHelper.Context.Companies.SingleOrDefault(x => x.Id == id);
        else
            return null;
    }

    public static string GetLoginById(int id)
    {
        // The IsExist check comes first so that Single is only reached for an id that has a row.
        // This costs two round trips, and a missing or non-positive id yields null.
        if (id > 0)
            if (IsExist(id))
                return LinqHelper.Context.Companies.Where(x => x.Id == id).Select(x => x.Login).Single();
            else
                return null;
        else
            return null;
    }

    public static Company Authenticate(string login, string password)
    {
        // The login argument may match either Login or Email, ignoring case. The password must be
        // equal as stored, and only companies whose Status is true qualify. The result is null
        // when no company matches.
        return LinqHelper.Context.Companies.SingleOrDefault(x =>
                                                               ((x.Login.ToLower() == login.ToLower() ||
                                                               x.Email.ToLower() == login.ToLower()) &&
                                                               x.Password == password) && Convert.ToBoolean(x.Status) == true);
    }

    public static bool AddCompany(Company company)
    {
        // SubmitChanges saves every pending change on the shared context, not only this insert.
        // The method returns true whenever it does not throw.
        LinqHelper.Context.Companies.InsertOnSubmit(company);
        LinqHelper.Context.SubmitChanges();

        return true;
    }

    public static bool UpdateCompany(Company company)
    {
        // Nothing is done with the argument itself. The save writes whatever the shared context is
        // tracking, so the company must already be attached to that context for its edits to be
        // stored.
        LinqHelper.Context.SubmitChanges();
        return true;
    }

    public bool ActivationOfNewUserExpired
    {
        get
        {
            // The account has expired only when it is saved (Id above 0), explicitly unconfirmed,
            // and ActivationPeriod hours have passed since the key date. In that case
            // ActivationKeyDate must hold a value, because .Value throws on null.
            if (Id > 0 && ActivationKeyConfirmed == false) // подразумевается, что подтверждается существующий пользователь
                if(ActivationKeyDate.Value.AddHours(SiteConfiguration.Authorization.ActivationPeriod) <
                    DateTime.Now && ActivationKeyDate.Value.AddMinutes(2) > Created) // более двух минут с момента сохранения
                return true;

            return false;
        }
    }

    public static void ActivateAccount(string login, string activationKey)
    {
        // The login is matched ignoring case, and the key must match exactly. An unknown login and
        // key pair leaves user null, so the method returns without error or change.
        var user = LinqHelper.Context.Companies.SingleOrDefault(x => x.Login.ToLower() == login.ToLower()
                                                        && x.ActivationKey == activationKey);
        // The expiry check runs before any field is touched, so an expired account stays inactive
        // and nothing is submitted.
        if (user != null && user.ActivationOfNewUserExpired)
            throw new Exception("Период активации истек");

        if (user != null)
        {
            // Setting ActivationKeyConfirmed does not go through OnActivationKeyChanging, so the
            // key date stays as it was. SubmitChanges then saves all pending changes on the shared
            // context.
            user.Status = true;
            user.ActivationKeyConfirmed = true;
            LinqHelper.Context.SubmitChanges();
        }
    }

    #endregion

    private void OnLoaded()
    {
    }

    /// <summary>
    /// Fields are written directly so that setting the defaults raises no change notifications.
    /// Because the constructor calls this, every new instance queries StatusTypes, and Single
    /// throws if no status type has the id held in Common.Consts.WephSiteStatusId.
    /// </summary>
    private void OnCreated()
    {
        _Visible = true;
        _Archive = false;
        _StatusTypeId = Common.Consts.WephSiteStatusId;
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }

    /// <summary>
    /// Decimal and DateTime views over the same columns as Id, Modified, Created, Archive and
    /// Visible. Each one reads and writes through the typed property, so the typed setter's
    /// notifications still fire.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID { get { return Id; } set { Id = (int)value; } }
    [Column(Name = "MODIFIED")]
    public DateTime MODIFIED { get { return Modified; } set { Modified = value; } }
    [Column(Name = "CREATED")]
    public DateTime CREATED { get { return Created; } set { Created = value; } }
    [Column(Name = "ARCHIVE")]
    public decimal ARCHIVE { get { return Archive ? 1 : 0; } set { Archive = value == 1; } }
    [Column(Name = "VISIBLE")]
    public decimal VISIBLE { get { return Visible ? 1 : 0; } set { Visible = value == 1; } }
}
