/*
 * Maps rows of the dbo.CONTENT_354 table to GarageCar objects for LINQ to SQL, and adds static
 * helpers that read and write them through LinqHelper.Context. Each column property raises
 * PropertyChanging before and PropertyChanged after a real change. Each association setter keeps
 * the foreign-key field and the related entity's collection in step with the reference. The
 * constructor fills in the visibility, archive and status values and already queries the status
 * table. GetDefaultCar finds the default car of a member or company and, if there is none, inserts
 * one from the shop; GetDefaultCarImage builds an image path from that car.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using Quantumart.QPublishing.Database;
using DataLayer;

[Table(Name = "dbo.CONTENT_354")]
public class GarageCar : INotifyPropertyChanging, INotifyPropertyChanged
{
    #region Filds
    /// <summary>
    /// The nullable int fields hold the raw foreign-key values; the EntityRef fields below hold the
    /// related objects. The association setters write both, but the *_ID setters change only the
    /// key and leave the matching EntityRef as it is.
    /// </summary>
    private int _Id;
    private int _StatusTypeId;
    private bool _Visible;
    private bool _Archive;
    private DateTime _Created;
    private DateTime _Modified;
    private int _LastModifiedBy;
    private int? _User;
    private int? _Company;
    private int? _ShopCar;
    private bool? _IsDefault;
    private string _Color;
    private int? _AerographyCar;
    private String _PumpedImage;
    private EntityRef<Member> _User1;
    private EntityRef<Company> _Company1;
    private EntityRef<ShopCar> _ShopCar1;
    private EntityRef<AerographyCar> _AerographyCar1;
    private EntityRef<StatusType> _StatusType;
    #endregion
    #region Ctor
    /// <summary>
    /// Building an instance is not free: OnCreated runs a StatusTypes query on the shared context,
    /// so a new GarageCar needs a working database connection and a matching status row.
    /// </summary>
    public GarageCar()
    {
        _User1 = default(EntityRef<Member>);
        _Company1 = default(EntityRef<Company>);
        _ShopCar1 = default(EntityRef<ShopCar>);
        _AerographyCar1 = default(EntityRef<AerographyCar>);
        _StatusType = default(EntityRef<StatusType>);
        OnCreated();
    }
    #endregion
    #region DB Fields
    /// <summary>
    /// Because the identity is generated by the database and AutoSync is OnInsert, Id stays 0 on a
    /// new object until SubmitChanges writes the inserted key back. Like every column setter here,
    /// it raises its events only when the value actually changes.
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
            // Assigning the same value again raises no events, so LINQ to SQL does not mark the
            // row as changed.
            if ((this._Id != value))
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
        get
        {
            return this._StatusTypeId;
        }
        set
        {
            if ((this._StatusTypeId != value))
            {
                this.SendPropertyChanging();
                this._StatusTypeId = value;
                this.SendPropertyChanged("StatusTypeId");
            }
        }
    }
    /// <summary>
    /// The column is a decimal in the database but is exposed as bool; the decimal VISIBLE wrapper
    /// near the end converts it as 1 or 0.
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
            if ((this._Visible != value))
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
            if ((this._Archive != value))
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
    [Column(Name = "MODIFIED", Storage = "_Modified", DbType = "DateTime NOT NULL")]
    public DateTime Modified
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
    [Column(Name = "[Пользователь]", Storage = "_User", DbType = "Decimal(18,0)")]
    public int? User_ID
    {
        get
        {
            return this._User;
        }
        set
        {
            if ((this._User != value))
            {
                this.SendPropertyChanging();
                this._User = value;
                this.SendPropertyChanged("User_ID");
            }
        }
    }
    [Column(Name = "[Компания]", Storage = "_Company", DbType = "Decimal(18,0)")]
    public int? Company_ID
    {
        get
        {
            return this._Company;
        }
        set
        {
            if ((this._Company != value))
            {
                this.SendPropertyChanging();
                this._Company = value;
                this.SendPropertyChanged("Company_ID");
            }
        }
    }
    [Column(Name = "[Машина]", Storage = "_ShopCar", DbType = "Decimal(18,0)")]
    public int? ShopCar_ID
    {
        get
        {
            return this._ShopCar;
        }
        set
        {
            if ((this._ShopCar != value))
            {
                this.SendPropertyChanging();
                this._ShopCar = value;
                this.SendPropertyChanged("ShopCar_ID");
            }
        }
    }
    [Column(Name = "[По умолчанию]", Storage = "_IsDefault", DbType = "Decimal(18,0)")]
    public bool? IsDefault
    {
        get
        {
            return this._IsDefault;
        }
        set
        {
            if ((this._IsDefault != value))
            {
                this.SendPropertyChanging();
                this._IsDefault = value;
                this.SendPropertyChanged("IsDefault");
            }
        }
    }
    [Column(Name = "[Цвет машины]", Storage = "_Color", DbType = "NVarChar(6)")]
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
    [Column(Name = "[Аэрография]", Storage = "_AerographyCar", DbType = "Decimal(18,0)")]
    public int? AerographyCar_ID
    {
        get
        {
            return this._AerographyCar;
        }
        set
        {
            if ((this._AerographyCar != value))
            {
                this.SendPropertyChanging();
                this._AerographyCar = value;
                this.SendPropertyChanged("AerographyCar_ID");
            }
        }
    }
    [Column(Name = "[Картинка прокачанной машинки]", Storage = "_PumpedImage", DbType = "NVarChar(255)")]
    public string PumpedImage
    {
        get
        {
            return this._PumpedImage;
        }
        set
        {
            if ((this._PumpedImage != value))
            {
                this.SendPropertyChanging();
                this._PumpedImage = value;
                this.SendPropertyChanged("PumpedImage");
            }
        }
    }
    /// <summary>
    /// Links this car to the owning Member through User_ID, and Member.Garage holds the reverse
    /// side.
    /// </summary>
    [Association(Name = "User_GarageCar", Storage = "_User1", ThisKey = "User_ID", OtherKey = "Id", IsForeignKey = true)]
    public Member User
    {
        get
        {
            return this._User1.Entity;
        }
        set
        {
            Member previousValue = this._User1.Entity;
            // The HasLoadedOrAssignedValue test lets the first assignment through even when the
            // value is unchanged. For example, setting null on a fresh car (null equals null)
            // still runs and sets _User to null.
            if (((previousValue != value)
                        || (this._User1.HasLoadedOrAssignedValue == false)))
            {
                this.SendPropertyChanging();
                // Detaches this car from the old owner before attaching it to the new one, so it
                // never sits in two owners' Garage collections at once.
                if ((previousValue != null))
                {
                    this._User1.Entity = null;
                    previousValue.Garage.Remove(this);
                }
                // The key is copied from the new entity's Id, so after assigning a Member with Id
                // 42, User_ID reads 42 without a separate set. Clearing the reference with null
                // also clears the key.
                this._User1.Entity = value;
                if ((value != null))
                {
                    value.Garage.Add(this);
                    this._User = value.Id;
                }
                else
                {
                    this._User = default(int?);
                }
                this.SendPropertyChanged("User");
            }
        }
    }
    /// <summary>
    /// Follows the same two-way pattern as User, but against Company.Garage and the Company_ID key.
    /// </summary>
    [Association(Name = "Company_GarageCar", Storage = "_Company1", ThisKey = "Company_ID", OtherKey = "Id", IsForeignKey = true)]
    public Company Company
    {
        get
        {
            return this._Company1.Entity;
        }
        set
        {
            Company previousValue = this._Company1.Entity;
            if (((previousValue != value)
                        || (this._Company1.HasLoadedOrAssignedValue == false)))
            {
                this.SendPropertyChanging();
                if ((previousValue != null))
                {
                    this._Company1.Entity = null;
                    previousValue.Garage.Remove(this);
                }
                this._Company1.Entity = value;
                if ((value != null))
                {
                    value.Garage.Add(this);
                    this._Company = value.Id;
                }
                else
                {
                    this._Company = default(int?);
                }
                this.SendPropertyChanged("Company");
            }
        }
    }
    /// <summary>
    /// Follows the same pattern as User, keeping ShopCar.GarageCars and ShopCar_ID in step with the
    /// reference.
    /// </summary>
    [Association(Name = "ShopCar_GarageCar", Storage = "_ShopCar1", ThisKey = "ShopCar_ID", OtherKey = "Id", IsForeignKey = true)]
    public ShopCar ShopCar
    {
        get
        {
            return this._ShopCar1.Entity;
        }
        set
        {
            ShopCar previousValue = this._ShopCar1.Entity;
            if (((previousValue != value)
                        || (this._ShopCar1.HasLoadedOrAssignedValue == false)))
            {
                this.SendPropertyChanging();
                if ((previousValue != null))
                {
                    this._ShopCar1.Entity = null;
                    previousValue.GarageCars.Remove(this);
                }
                this._ShopCar1.Entity = value;
                if ((value != null))
                {
                    value.GarageCars.Add(this);
                    this._ShopCar = value.Id;
                }
                else
                {
                    this._ShopCar = default(int?);
                }
                this.SendPropertyChanged("ShopCar");
            }
        }
    }
    /// <summary>
    /// Follows the same pattern as User, keeping AerographyCar.GarageCars and AerographyCar_ID in
    /// step with the reference.
    /// </summary>
    [Association(Name = "AerographyCar_GarageCar", Storage = "_AerographyCar1", ThisKey = "AerographyCar_ID", OtherKey = "Id", IsForeignKey = true)]
    public AerographyCar AerographyCar
    {
        get
        {
            return this._AerographyCar1.Entity;
        }
        set
        {
            AerographyCar previousValue = this._AerographyCar1.Entity;
            if (((previousValue != value)
                        || (this._AerographyCar1.HasLoadedOrAssignedValue == false)))
            {
                this.SendPropertyChanging();
                if ((previousValue != null))
                {
                    this._AerographyCar1.Entity = null;
                    previousValue.GarageCars.Remove(this);
                }
                this._AerographyCar1.Entity = value;
                if ((value != null))
                {
                    value.GarageCars.Add(this);
                    this._AerographyCar = value.Id;
                }
                else
                {
                    this._AerographyCar = default(int?);
                }
                this.SendPropertyChanged("AerographyCar");
            }
        }
    }
    [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
    public StatusType StatusType
    {
        get
        {
            return this._StatusType.Entity;
        }
        // Unlike the other associations, this setter only swaps the reference: StatusTypeId is not
        // rewritten and no collection on StatusType is touched.
        set
        {
            if ((this._StatusType.Entity != value))
            {
                this.SendPropertyChanging();
                this._StatusType.Entity = value;
                this.SendPropertyChanged("StatusType");
            }
        }
    }
    #endregion
    #region INotifyPropertyChanging Members

    public event PropertyChangingEventHandler PropertyChanging;

    /// <summary>
    /// Every changing event shares one static args instance with an empty property name, so
    /// listeners learn that something is about to change, not what.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
        if ((this.PropertyChanging != null))
        {
            this.PropertyChanging(this, emptyChangingEventArgs);
        }
    }

    #endregion

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void SendPropertyChanged(String propertyName)
    {
        if ((this.PropertyChanged != null))
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    #endregion

    /// <summary>
    /// memberId is matched against both User_ID and Company_ID, so one id can find a default car
    /// owned by either a user or a company. SingleOrDefault throws if more than one default car
    /// matches.
    /// </summary>
    public static GarageCar GetDefaultCar(int memberId)
    {
        GarageCar result = LinqHelper.Context.GarageCars.Where(t => t.IsDefault == true && (t.User_ID == memberId || t.Company_ID == memberId)).SingleOrDefault();

        //Пользователь не имеет дефолтный машины. обновляем ему машину на слабенькую
        if (result == null)
        {
            // Falls back to the cheapest shop car with Category 0 whose MinLevel is marked
            // default. For example, with costs 300, 100 and 200 among such cars, the one costing
            // 100 is chosen. If no shop car qualifies, the method returns null.
            ShopCar defCar = LinqHelper.Context.ShopCars.Where(t => t.Category == 0 && t.MinLevel.IsDefault == true).OrderBy(t => t.Cost).FirstOrDefault();
            if (defCar != null)
            {
                result = SetMemberDefaultCar(defCar, memberId);
            }
        }

        return result;
    }

    /// <summary>
    /// The new car is saved straight away with SubmitChanges, which also saves any other pending
    /// changes on the same context. The returned object carries the database-generated Id.
    /// </summary>
    private static GarageCar SetMemberDefaultCar(ShopCar car, int memberId)
    {
        Company comp = Company.GetCompanyById(memberId);
        Member user = Member.GetMemberByID(memberId);

        GarageCar insCar = null;

        // The user check runs after the company check, so if memberId matches both a Company and a
        // Member, the car is created for the Member alone. If it matches neither, nothing is
        // inserted and null is returned.
        if (comp != null)
        {
            insCar = new GarageCar();
            insCar.Company_ID = comp.Id;
        }
        if (user != null)
        {
            insCar = new GarageCar();
            insCar.User_ID = user.Id;
        }

        if (insCar != null)
        {
            insCar.ShopCar_ID = car.Id;
            insCar.IsDefault = true;
            LinqHelper.Context.GarageCars.InsertOnSubmit(insCar);
            LinqHelper.Context.SubmitChanges();
        }

        return insCar;
    }

    /// <summary>
    /// Returns an empty string when no default car can be found or created. Otherwise it prefers
    /// the pumped image URL and falls back to the shop car's Image under the fixed upload folder.
    /// </summary>
    public static String GetDefaultCarImage(int memberId)
    {
        GarageCar car = GetDefaultCar(memberId);

        if (car == null)
            return "";

        return String.IsNullOrEmpty(car.PumpedImageUrl) ? String.Format("/upload/contents/353/{0}", car.ShopCar.Image) : car.PumpedImageUrl;
    }

    public static GarageCar GetCarById(int Id)
    {
        return LinqHelper.Context.GarageCars.Where(t => t.Id == Id).SingleOrDefault();
    }

    /// <summary>
    /// Single throws when no car has this Id, and .Value throws when the car's ShopCar_ID is null.
    /// </summary>
    public static int GetCarShopIdByGarageCarId(int Id)
    {
        return LinqHelper.Context.GarageCars.Where(x => x.Id == Id).Select(x => x.ShopCar_ID).Single().Value;
    }

    /// <summary>
    /// Only cars linked through User_ID are returned; cars owned through Company_ID need
    /// GetCompanyCars.
    /// </summary>
    public static List<GarageCar> GetMemberCars(int userid)
    {
        return LinqHelper.Context.GarageCars.Where(t => t.User_ID == userid).ForFrontEnd().ToList();
    }

    public static List<GarageCar> GetCompanyCars(int compid)
    {
        return LinqHelper.Context.GarageCars.Where(t => t.Company_ID == compid).ForFrontEnd().ToList();
    }

    public static List<AerographyCar> GetAerographies()
    {
        return LinqHelper.Context.AerographyCars.ForFrontEnd().ToList();
    }

    /// <summary>
    /// First throws when no aerography with this id passes the ForFrontEnd filter.
    /// </summary>
    public static AerographyCar GetAerographyCarsAeroId(int id)
    {
       return LinqHelper.Context.AerographyCars.Where(t => t.Id == id).ForFrontEnd().First();
    }
    /// <summary>
    /// Takes no car argument: it submits every pending change tracked by LinqHelper.Context,
    /// whichever objects were modified.
    /// </summary>
    public static void UpdateCar()
    {
        LinqHelper.Context.SubmitChanges();
    }

    #region Extensions

    private void OnLoaded()
    {
    }
    /// <summary>
    /// Writes the backing fields directly instead of going through the setters, so no change events
    /// are raised during construction. Single throws if no status row has the id from
    /// Common.Consts.WephSiteStatusId.
    /// </summary>
    private void OnCreated()
    {
        _Visible = true;
        _Archive = false;
        _StatusTypeId = Common.Consts.WephSiteStatusId;
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }

    #region Legacy
    /// <summary>
    /// These decimal wrappers expose the same columns in their raw numeric form. Setting
    /// CONTENT_ITEM_ID casts to int, so a fractional part is dropped.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID { get { return this.Id; } set { this.Id = (int)value; } }
    [Column(Name = "MODIFIED")]
    public DateTime MODIFIED { get { return this.Modified; } set { this.Modified = value; } }
    [Column(Name = "CREATED")]
    public DateTime CREATED { get { return this.Created; } set { this.Created = value; } }
    [Column(Name = "ARCHIVE")]
    public decimal ARCHIVE { get { return this.Archive ? 1 : 0; } set { this.Archive = value == 1; } }
    [Column(Name = "VISIBLE")]
    public decimal VISIBLE { get { return this.Visible ? 1 : 0; } set { this.Visible = value == 1; } }

    #endregion

    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

    private String _PumpedImageUrl;
    private String _PumpedImageUploadPath;

    /// <summary>
    /// The URL is built once, as the file-attribute base URL plus "/" plus PumpedImage, and then
    /// cached in _PumpedImageUrl. An empty PumpedImage returns "" and caches nothing. Once cached,
    /// a later change to PumpedImage does not refresh the URL.
    /// </summary>
    public string PumpedImageUrl
    {
        get
        {
            if (String.IsNullOrEmpty(this.PumpedImage)) return "";

            return _PumpedImageUrl ?? (_PumpedImageUrl =
                                       string.Format("{0}/{1}",
                                                     LinqHelper.Context.Cnn.GetUrlForFileAttribute(1687),
                                                     PumpedImage));
        }
    }

    /// <summary>
    /// Caches the directory from the connection on first read; every later read returns that cached
    /// value, even if the connection's answer changes.
    /// </summary>
    public string PumpedImageUploadPath
    {
        get
        {
            return _PumpedImageUploadPath ?? (_PumpedImageUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1687));
        }
    }
    #endregion
}
