/*
 * Maps one row of the car table to a LINQ to SQL entity and adds data-access and service-book
 * selection logic on top of it. Scalar properties wrap private storage fields and raise changing
 * and changed notifications only when the value actually differs. Reference properties keep the
 * foreign-key field and the parent's inverse collection in step, while the two child collections
 * do the reverse through attach and detach callbacks. Static helpers read and write through
 * LinqHelper.Context, and the writing ones end in SubmitChanges. OnValidate enforces required
 * fields on insert and update, and CheckNewServiceBook relies on GetServiceBookIdNew to pick a
 * service book.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using DataLayer.BusinessRules;
using DataLayer;

[Table(Name = "dbo.CONTENT_318_LIVE")]
public class UserCar : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
{
	/// <summary>
	/// Storage fields named in each ColumnAttribute's Storage; LINQ to SQL reads and writes these
	/// directly, so assigning a field bypasses the property's notifications.
	/// </summary>
	private int _Id;
	private int _StatusTypeId;
	private bool _Visible;
	private bool _Archive;
	private System.DateTime _Created;
	private System.DateTime _Modified;
	private int _LastModifiedBy;
	private string _Name;
	/// <summary>
	/// Nullable key fields from here on hold the raw foreign-key values; the matching reference
	/// setters overwrite them whenever a related entity is assigned.
	/// </summary>
	private Nullable<int> _User;
	private Nullable<int> _CarBrands;
	private Nullable<int> _CarModels;
	private Nullable<int> _MileageKm;
	private Nullable<int> _Transmission;
	private Nullable<int> _PhotoAlbum;
	private Nullable<int> _Engine;
	private Nullable<int> _ServiceBook;
	private Nullable<int> _ServiceBookOld;
	private Nullable<int> _Color;
	private string _CarModification;
	private Nullable<int> _MileageKmCurrent;
	private Nullable<int> _CreateYear;
	private Nullable<int> _MaintenancesPriorityKm;
	private Nullable<bool> _DeletedByUser;
	private Nullable<bool> _IsSelling;
	/// <summary>
	/// Lazy single-entity references paired with the key fields above; HasLoadedOrAssignedValue on
	/// each tells whether it was ever loaded or set.
	/// </summary>
	private EntityRef<Member> _User1;
	private EntityRef<CarBrand> _CarBrands1;
	private EntityRef<CarModel> _CarModels1;
	private EntityRef<TransmissionType> _Transmission1;
	private EntityRef<Album> _PhotoAlbum1;
	private EntityRef<Engine> _Engine1;
	private EntityRef<ServiceBook> _ServiceBook1;
	private EntityRef<ServiceBook> _ServiceBookOld1;
	private EntityRef<CarColor> _Color1;
	/// <summary>
	/// Child collections whose attach and detach callbacks, wired in the constructor, point each
	/// child back at this car.
	/// </summary>
	private EntitySet<TOMaintenanceUser> _TOMaintenancesUser;
	private EntitySet<AdditionalExpense> _AdditionalExpenses;
	private EntityRef<StatusType> _StatusType;

	public UserCar()
	{
		this._User1 = default(EntityRef<Member>);
		this._CarBrands1 = default(EntityRef<CarBrand>);
		this._CarModels1 = default(EntityRef<CarModel>);
		this._Transmission1 = default(EntityRef<TransmissionType>);
		this._PhotoAlbum1 = default(EntityRef<Album>);
		this._Engine1 = default(EntityRef<Engine>);
		this._ServiceBook1 = default(EntityRef<ServiceBook>);
		this._ServiceBookOld1 = default(EntityRef<ServiceBook>);
		this._Color1 = default(EntityRef<CarColor>);
		// The callbacks run whenever an item is added to or removed from the set, including
		// through Assign, so the child's UserCar reference and key stay consistent with
		// membership.
		this._TOMaintenancesUser = new EntitySet<TOMaintenanceUser>(new Action<TOMaintenanceUser>(this.attach_TOMaintenancesUser), new Action<TOMaintenanceUser>(this.detach_TOMaintenancesUser));
		this._AdditionalExpenses = new EntitySet<AdditionalExpense>(new Action<AdditionalExpense>(this.attach_AdditionalExpenses), new Action<AdditionalExpense>(this.detach_AdditionalExpenses));
		this._StatusType = default(EntityRef<StatusType>);
		// Runs last so the EntityRef and EntitySet fields already exist when OnCreated assigns the
		// status reference; it queries the database, so constructing a car needs a reachable
		// context.
		this.OnCreated();
	}
	
	/// <summary>
	/// Database-generated identity; AutoSync.OnInsert makes LINQ to SQL write the new key back into
	/// _Id after the insert is submitted.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, Name = "CONTENT_ITEM_ID")]
	public int Id
	{
		get
		{
			return this._Id;
		}
		set
		{
			// Same pattern in every scalar setter: equal values are ignored, otherwise the
			// changing notification fires before the store so change tracking can snapshot the old
			// state, then the changed notification names the property.
			if ((this._Id != value))
			{
				this.SendPropertyChanging();
				this._Id = value;
				this.SendPropertyChanged("Id");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL", Name = "STATUS_TYPE_ID")]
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
	/// The column is declared Decimal but exposed as bool; the decimal VISIBLE property further
	/// down reads and writes the same value as 1 or 0.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Visible", DbType="Decimal(18,0) NOT NULL", Name = "VISIBLE")]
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

	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Archive", DbType="Decimal(18,0) NOT NULL", Name = "ARCHIVE")]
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

	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Created", DbType="DateTime NOT NULL", Name = "CREATED")]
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Modified", DbType="DateTime NOT NULL", Name = "MODIFIED")]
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL", Name = "LAST_MODIFIED_BY")]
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(255)", Name = "[Название]")]
	public string Name
	{
		get
		{
			return this._Name;
		}
		set
		{
			if ((this._Name != value))
			{
				this.SendPropertyChanging();
				this._Name = value;
				this.SendPropertyChanged("Name");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_User", DbType="Decimal(18,0)", Name = "[Пользователь]")]
	public Nullable<int> User_ID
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CarBrands", DbType="Decimal(18,0)", Name = "[Марка]")]
	public Nullable<int> CarBrands_ID
	{
		get
		{
			return this._CarBrands;
		}
		set
		{
			if ((this._CarBrands != value))
			{
				this.SendPropertyChanging();
				this._CarBrands = value;
				this.SendPropertyChanged("CarBrands_ID");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CarModels", DbType="Decimal(18,0)", Name = "[Модель]")]
	public Nullable<int> CarModels_ID
	{
		get
		{
			return this._CarModels;
		}
		set
		{
			if ((this._CarModels != value))
			{
				this.SendPropertyChanging();
				this._CarModels = value;
				this.SendPropertyChanged("CarModels_ID");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MileageKm", DbType="Decimal(38,0)", Name = "[Пробег км]")]
	public Nullable<int> MileageKm
	{
		get
		{
			return this._MileageKm;
		}
		set
		{
			if ((this._MileageKm != value))
			{
				this.SendPropertyChanging();
				this._MileageKm = value;
				this.SendPropertyChanged("MileageKm");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Transmission", DbType="Decimal(18,0)", Name = "[КПП]")]
	public Nullable<int> Transmission_ID
	{
		get
		{
			return this._Transmission;
		}
		set
		{
			if ((this._Transmission != value))
			{
				this.SendPropertyChanging();
				this._Transmission = value;
				this.SendPropertyChanged("Transmission_ID");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PhotoAlbum", DbType="Decimal(18,0)", Name = "[Фото альбом]")]
	public Nullable<int> PhotoAlbum_ID
	{
		get
		{
			return this._PhotoAlbum;
		}
		set
		{
			if ((this._PhotoAlbum != value))
			{
				this.SendPropertyChanging();
				this._PhotoAlbum = value;
				this.SendPropertyChanged("PhotoAlbum_ID");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Engine", DbType="Decimal(18,0)", Name = "[Двигатель]")]
	public Nullable<int> Engine_ID
	{
		get
		{
			return this._Engine;
		}
		set
		{
			if ((this._Engine != value))
			{
				this.SendPropertyChanging();
				this._Engine = value;
				this.SendPropertyChanged("Engine_ID");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceBook", DbType="Decimal(18,0)", Name = "[Сервисная книжка]")]
	public Nullable<int> ServiceBook_ID
	{
		get
		{
			return this._ServiceBook;
		}
		set
		{
			if ((this._ServiceBook != value))
			{
				this.SendPropertyChanging();
				this._ServiceBook = value;
				this.SendPropertyChanged("ServiceBook_ID");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceBookOld", DbType="Decimal(18,0)", Name = "[Сервисная книжка предыдущая]")]
	public Nullable<int> ServiceBookOld_ID
	{
		get
		{
			return this._ServiceBookOld;
		}
		set
		{
			if ((this._ServiceBookOld != value))
			{
				this.SendPropertyChanging();
				this._ServiceBookOld = value;
				this.SendPropertyChanged("ServiceBookOld_ID");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Color", DbType="Decimal(18,0)", Name = "[Цвет машины]")]
	public Nullable<int> Color_ID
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
				this.SendPropertyChanged("Color_ID");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CarModification", DbType="NVarChar(255)", Name = "[Модификация]")]
	public string CarModification
	{
		get
		{
			return this._CarModification;
		}
		set
		{
			if ((this._CarModification != value))
			{
				this.SendPropertyChanging();
				this._CarModification = value;
				this.SendPropertyChanged("CarModification");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MileageKmCurrent", DbType="Decimal(38,0)", Name = "[Пробег текущий км]")]
	public Nullable<int> MileageKmCurrent
	{
		get
		{
			return this._MileageKmCurrent;
		}
		set
		{
			if ((this._MileageKmCurrent != value))
			{
				this.SendPropertyChanging();
				this._MileageKmCurrent = value;
				this.SendPropertyChanged("MileageKmCurrent");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateYear", DbType="Decimal(38,0)", Name = "[Год]")]
	public Nullable<int> CreateYear
	{
		get
		{
			return this._CreateYear;
		}
		set
		{
			if ((this._CreateYear != value))
			{
				this.SendPropertyChanging();
				this._CreateYear = value;
				this.SendPropertyChanged("CreateYear");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaintenancesPriorityKm", DbType="Decimal(38,0)", Name = "[Интервал между ТО]")]
	public Nullable<int> MaintenancesPriorityKm
	{
		get
		{
			return this._MaintenancesPriorityKm;
		}
		set
		{
			if ((this._MaintenancesPriorityKm != value))
			{
				this.SendPropertyChanging();
				this._MaintenancesPriorityKm = value;
				this.SendPropertyChanged("MaintenancesPriorityKm");
			}
		}
	}
	
	/// <summary>
	/// GetByID treats a car as present only when this flag is false, so a car with a null flag is
	/// not returned by it.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeletedByUser", DbType="Decimal(18,0)", Name = "[Удалена пользователем]")]
	public Nullable<bool> DeletedByUser
	{
		get
		{
			return this._DeletedByUser;
		}
		set
		{
			if ((this._DeletedByUser != value))
			{
				this.SendPropertyChanging();
				this._DeletedByUser = value;
				this.SendPropertyChanged("DeletedByUser");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSelling", DbType="Decimal(18,0)", Name = "[В продаже]")]
	public Nullable<bool> IsSelling
	{
		get
		{
			return this._IsSelling;
		}
		set
		{
			if ((this._IsSelling != value))
			{
				this.SendPropertyChanging();
				this._IsSelling = value;
				this.SendPropertyChanged("IsSelling");
			}
		}
	}
	
	/// <summary>
	/// ThisKey User_ID and OtherKey Id tie this reference to the key field; Member is expected to
	/// expose a UserCars collection that holds the inverse side.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_UserCar", Storage="_User1", ThisKey="User_ID", OtherKey="Id", IsForeignKey=true)]
	public Member User
	{
		get
		{
			return this._User1.Entity;
		}
		set
		{
			Member previousValue = this._User1.Entity;
			// The extra HasLoadedOrAssignedValue test lets the first assignment go through even
			// when both old and new values are null, marking the reference as set.
			if (((previousValue != value) 
						|| (this._User1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					// The reference is cleared before removing from the old owner's collection, so
					// when that collection's detach callback sets User back to null the setter
					// finds previous and new both null and returns without recursing.
					this._User1.Entity = null;
					previousValue.UserCars.Remove(this);
				}
				// Assigned before Add for the same reason: the new owner's attach callback sets
				// User to this car, which now equals the stored entity and is ignored.
				this._User1.Entity = value;
				if ((value != null))
				{
					value.UserCars.Add(this);
					// The key field is written directly rather than through User_ID, so only the
					// User notification fires; assigning null clears the key to null.
					this._User = value.Id;
				}
				else
				{
					this._User = default(Nullable<int>);
				}
				this.SendPropertyChanged("User");
			}
		}
	}
	
	/// <summary>
	/// Same synchronisation as User, against CarBrand.UserCars; CarBrands_ID always follows the
	/// assigned brand's Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarBrands_UserCar", Storage="_CarBrands1", ThisKey="CarBrands_ID", OtherKey="Id", IsForeignKey=true)]
	public CarBrand CarBrands
	{
		get
		{
			return this._CarBrands1.Entity;
		}
		set
		{
			CarBrand previousValue = this._CarBrands1.Entity;
			if (((previousValue != value) 
						|| (this._CarBrands1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._CarBrands1.Entity = null;
					previousValue.UserCars.Remove(this);
				}
				this._CarBrands1.Entity = value;
				if ((value != null))
				{
					value.UserCars.Add(this);
					this._CarBrands = value.Id;
				}
				else
				{
					this._CarBrands = default(Nullable<int>);
				}
				this.SendPropertyChanged("CarBrands");
			}
		}
	}
	
	/// <summary>
	/// Same pattern against CarModel.UserCars, keeping CarModels_ID in step.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarModels_UserCar", Storage="_CarModels1", ThisKey="CarModels_ID", OtherKey="Id", IsForeignKey=true)]
	public CarModel CarModels
	{
		get
		{
			return this._CarModels1.Entity;
		}
		set
		{
			CarModel previousValue = this._CarModels1.Entity;
			if (((previousValue != value) 
						|| (this._CarModels1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._CarModels1.Entity = null;
					previousValue.UserCars.Remove(this);
				}
				this._CarModels1.Entity = value;
				if ((value != null))
				{
					value.UserCars.Add(this);
					this._CarModels = value.Id;
				}
				else
				{
					this._CarModels = default(Nullable<int>);
				}
				this.SendPropertyChanged("CarModels");
			}
		}
	}
	
	/// <summary>
	/// Same pattern against TransmissionType.UserCars, keeping Transmission_ID in step.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Transmission_UserCar", Storage="_Transmission1", ThisKey="Transmission_ID", OtherKey="Id", IsForeignKey=true)]
	public TransmissionType Transmission
	{
		get
		{
			return this._Transmission1.Entity;
		}
		set
		{
			TransmissionType previousValue = this._Transmission1.Entity;
			if (((previousValue != value) 
						|| (this._Transmission1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._Transmission1.Entity = null;
					previousValue.UserCars.Remove(this);
				}
				this._Transmission1.Entity = value;
				if ((value != null))
				{
					value.UserCars.Add(this);
					this._Transmission = value.Id;
				}
				else
				{
					this._Transmission = default(Nullable<int>);
				}
				this.SendPropertyChanged("Transmission");
			}
		}
	}
	
	/// <summary>
	/// Same pattern against Album.UserCars, keeping PhotoAlbum_ID in step.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PhotoAlbum_UserCar", Storage="_PhotoAlbum1", ThisKey="PhotoAlbum_ID", OtherKey="Id", IsForeignKey=true)]
	public Album PhotoAlbum
	{
		get
		{
			return this._PhotoAlbum1.Entity;
		}
		set
		{
			Album previousValue = this._PhotoAlbum1.Entity;
			if (((previousValue != value) 
						|| (this._PhotoAlbum1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._PhotoAlbum1.Entity = null;
					previousValue.UserCars.Remove(this);
				}
				this._PhotoAlbum1.Entity = value;
				if ((value != null))
				{
					value.UserCars.Add(this);
					this._PhotoAlbum = value.Id;
				}
				else
				{
					this._PhotoAlbum = default(Nullable<int>);
				}
				this.SendPropertyChanged("PhotoAlbum");
			}
		}
	}
	
	/// <summary>
	/// Same pattern against Engine.UserCars, keeping Engine_ID in step.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Engine_UserCar", Storage="_Engine1", ThisKey="Engine_ID", OtherKey="Id", IsForeignKey=true)]
	public Engine Engine
	{
		get
		{
			return this._Engine1.Entity;
		}
		set
		{
			Engine previousValue = this._Engine1.Entity;
			if (((previousValue != value) 
						|| (this._Engine1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._Engine1.Entity = null;
					previousValue.UserCars.Remove(this);
				}
				this._Engine1.Entity = value;
				if ((value != null))
				{
					value.UserCars.Add(this);
					this._Engine = value.Id;
				}
				else
				{
					this._Engine = default(Nullable<int>);
				}
				this.SendPropertyChanged("Engine");
			}
		}
	}
	
	/// <summary>
	/// Same pattern against ServiceBook.UserCars; this is the book CheckNewServiceBook treats as
	/// current.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceBook_UserCar", Storage="_ServiceBook1", ThisKey="ServiceBook_ID", OtherKey="Id", IsForeignKey=true)]
	public ServiceBook ServiceBook
	{
		get
		{
			return this._ServiceBook1.Entity;
		}
		set
		{
			ServiceBook previousValue = this._ServiceBook1.Entity;
			if (((previousValue != value) 
						|| (this._ServiceBook1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._ServiceBook1.Entity = null;
					previousValue.UserCars.Remove(this);
				}
				this._ServiceBook1.Entity = value;
				if ((value != null))
				{
					value.UserCars.Add(this);
					this._ServiceBook = value.Id;
				}
				else
				{
					this._ServiceBook = default(Nullable<int>);
				}
				this.SendPropertyChanged("ServiceBook");
			}
		}
	}
	
	/// <summary>
	/// A second association to ServiceBook, kept apart from the current one by going through
	/// UserCarsOld instead of UserCars, so one book can list a car as current and another as
	/// previous.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceBookOld_UserCar", Storage="_ServiceBookOld1", ThisKey="ServiceBookOld_ID", OtherKey="Id", IsForeignKey=true)]
	public ServiceBook ServiceBookOld
	{
		get
		{
			return this._ServiceBookOld1.Entity;
		}
		set
		{
			ServiceBook previousValue = this._ServiceBookOld1.Entity;
			if (((previousValue != value) 
						|| (this._ServiceBookOld1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._ServiceBookOld1.Entity = null;
					previousValue.UserCarsOld.Remove(this);
				}
				this._ServiceBookOld1.Entity = value;
				if ((value != null))
				{
					value.UserCarsOld.Add(this);
					this._ServiceBookOld = value.Id;
				}
				else
				{
					this._ServiceBookOld = default(Nullable<int>);
				}
				this.SendPropertyChanged("ServiceBookOld");
			}
		}
	}
	
	/// <summary>
	/// Same pattern against CarColor.UserCars, keeping Color_ID in step.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Color_UserCar", Storage="_Color1", ThisKey="Color_ID", OtherKey="Id", IsForeignKey=true)]
	public CarColor Color
	{
		get
		{
			return this._Color1.Entity;
		}
		set
		{
			CarColor previousValue = this._Color1.Entity;
			if (((previousValue != value) 
						|| (this._Color1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._Color1.Entity = null;
					previousValue.UserCars.Remove(this);
				}
				this._Color1.Entity = value;
				if ((value != null))
				{
					value.UserCars.Add(this);
					this._Color = value.Id;
				}
				else
				{
					this._Color = default(Nullable<int>);
				}
				this.SendPropertyChanged("Color");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCar_TOMaintenanceUser", Storage="_TOMaintenancesUser", ThisKey="Id", OtherKey="UserCar_ID")]
	public EntitySet<TOMaintenanceUser> TOMaintenancesUser
	{
		get
		{
			return this._TOMaintenancesUser;
		}
		set
		{
			// Assign replaces the contents, firing detach for removed items and attach for added
			// ones rather than swapping the collection instance.
			this._TOMaintenancesUser.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCar_AdditionalExpense", Storage="_AdditionalExpenses", ThisKey="Id", OtherKey="UserCar_ID")]
	public EntitySet<AdditionalExpense> AdditionalExpenses
	{
		get
		{
			return this._AdditionalExpenses;
		}
		set
		{
			this._AdditionalExpenses.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
	public StatusType StatusType
	{
		get
		{
			return this._StatusType.Entity;
		}
		set
		{
			// Unlike the other references, this setter only swaps the entity: StatusTypeId and any
			// collection on StatusType are left untouched here.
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
	/// Raised before every tracked modification, including collection attach and detach, and always
	/// with the one shared args instance.
	/// </summary>
	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	/// <summary>
	/// Setting the child's UserCar reference makes the child adopt this car's Id as its key when
	/// the change is submitted.
	/// </summary>
	private void attach_TOMaintenancesUser(TOMaintenanceUser entity)
	{
		this.SendPropertyChanging();
		entity.UserCar = this;
	}
	
	/// <summary>
	/// Clearing the reference leaves the child with no car; whether that becomes an update or a
	/// delete depends on the child's own mapping.
	/// </summary>
	private void detach_TOMaintenancesUser(TOMaintenanceUser entity)
	{
		this.SendPropertyChanging();
		entity.UserCar = null;
	}
	
	private void attach_AdditionalExpenses(AdditionalExpense entity)
	{
		this.SendPropertyChanging();
		entity.UserCar = this;
	}
	
	private void detach_AdditionalExpenses(AdditionalExpense entity)
	{
		this.SendPropertyChanging();
		entity.UserCar = null;
	}

    /// <summary>
    /// One instance shared across all cars and properties, so changing handlers cannot learn which
    /// property is about to change.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

    /// <summary>
    /// Decimal views over typed properties, mapped to the same column names; they delegate to the
    /// typed setters, so notifications still fire.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID
    {
        get { return Id;  }
        // The explicit decimal-to-int cast drops any fraction, e.g. 42.9 becomes 42, and throws
        // OverflowException outside the int range.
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
        // Convert.ToInt32 turns true into 1 and false into 0, which the decimal return then
        // widens.
        get { return Convert.ToInt32(Archive); }
        // Only exactly 1 maps to true; 0, 2 or 0.5 all store false.
        set { Archive = value == 1 ? true : false; }
    }

    [Column(Name = "VISIBLE")]
    public decimal VISIBLE
    {
        get { return Convert.ToInt32(Visible); }
        set { Visible = value == 1 ? true : false; }
    }

    private void OnLoaded()
    {
    }

    /// <summary>
    /// Defaults for new cars: visible, not archived, with the status taken from
    /// Common.Consts.WephSiteStatusId.
    /// </summary>
    private void OnCreated()
    {
        _Visible = true;
        _Archive = false;
        _StatusTypeId = Common.Consts.WephSiteStatusId;
        // Single throws unless exactly one StatusTypes row has that Id, so construction fails when
        // the status row is missing.
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }

    /// <summary>
    /// LINQ to SQL calls a method with this name and signature for each tracked entity during
    /// SubmitChanges; deletes skip the checks.
    /// </summary>
    private void OnValidate(System.Data.Linq.ChangeAction action)
    {
        if (action == ChangeAction.Insert || action == ChangeAction.Update)
        {
            // The eight required fields are registered through the base-class AddRule before
            // Validate checks them.
            AddRule(new ValidateRequired("Name"));
            AddRule(new ValidateRequired("User_ID"));
            AddRule(new ValidateRequired("CarBrands_ID"));
            AddRule(new ValidateRequired("CarModels_ID"));
            AddRule(new ValidateRequired("Transmission_ID"));
            AddRule(new ValidateRequired("Engine_ID"));
            AddRule(new ValidateRequired("CreateYear"));
            AddRule(new ValidateRequired("MileageKm"));

            // Throwing here aborts the surrounding SubmitChanges, so nothing in that submit is
            // written when a required field is missing.
            if (!Validate())
                throw new ValidationInsertException(this.ValidationErrorsMessage);
        }
    }

    public static UserCar GetByID(int id)
    {
        // ForFrontEnd narrows the set first; SingleOrDefault then yields null when nothing matches
        // and throws if more than one row has this id.
        return LinqHelper.Context.UserCars.ForFrontEnd().Where(car => car.Id == id && car.DeletedByUser == false).SingleOrDefault();
    }

    public static void SetMileage(int id, int mileage)
    {
        // Relies on GetByID, so only cars that pass its filters can be updated; a null result is
        // dereferenced directly.
        var car = GetByID(id);
        car.MileageKmCurrent = mileage;
        // SubmitChanges commits everything pending on the context, not only this mileage change.
        LinqHelper.Context.SubmitChanges();
    }

    public static TimeSpan RegistratedPeriod(int userCarId)
    {
        var car = GetByID(userCarId);
        var currentDate = DateTime.Now;

        // Measures from midnight of the creation day, so a car created at 10:00 and checked at
        // 09:00 the next day gives 23 hours, not 1 hour.
        return currentDate.Subtract(car.Created.Date);
    }

    public static void RemoveByID(int id)
    {
        // DeleteOnSubmit removes the row outright, unlike the DeletedByUser flag that GetByID
        // filters on.
        LinqHelper.Context.UserCars.DeleteOnSubmit(GetByID(id));
        LinqHelper.Context.SubmitChanges();
    }

    public static void AddCar(UserCar car)
    {
        // The insert triggers OnValidate, so a car lacking a required field throws and is not
        // stored.
        LinqHelper.Context.UserCars.InsertOnSubmit(car);
        LinqHelper.Context.SubmitChanges();
    }

    /// <summary>
    /// Takes no car: it commits whatever changes the context is already tracking.
    /// </summary>
    public static void UpdateCar()
    {
        LinqHelper.Context.SubmitChanges();
    }

    /// <summary>
    /// Same as UpdateCar: commits every pending change on the context.
    /// </summary>
    public static void UpdateUserCar()
    {
        LinqHelper.Context.SubmitChanges();
    }

    public void DeleteServiceBooksUserCarData()
    {
        // Both the current and the previous book get DeleteUserCarData with this car's Id; either
        // one may be null and is then skipped.
        if (ServiceBook != null) ServiceBook.DeleteUserCarData(this.Id);
        if (ServiceBookOld != null) ServiceBookOld.DeleteUserCarData(this.Id);
    }

    /// <summary>
    /// Assigns a book when the car has none, and swaps a universal book for a better match when
    /// GetServiceBookIdNew now gives a different one.
    /// </summary>
    public void CheckNewServiceBook()
    {
        if (ServiceBook == null)
        {
            var serviceBookId = GetServiceBookIdNew();
            // Looked up by the chosen id; when no universal book exists either, the id is 0.
            ServiceBook = ServiceBook.GetById(serviceBookId);
            LinqHelper.Context.SubmitChanges();
            // OverwriteCurrentValues reloads this car's columns from the database after the
            // submit, so the in-memory object matches what was stored.
            LinqHelper.Context.Refresh(RefreshMode.OverwriteCurrentValues, this);
        }
        else if (ServiceBook.UniversalBook == true)
        {
            var serviceBookId = GetServiceBookIdNew();
            // Nothing happens when the recomputed id equals the current one, so repeated calls do
            // not churn the books.
            if (this.ServiceBook_ID != serviceBookId)
            {
                // The previous book's data for this car is deleted only when it differs from the
                // current book, since the current one is about to become the previous one.
                if (ServiceBookOld != null && ServiceBookOld != ServiceBook)
                    ServiceBookOld.DeleteUserCarData(this.Id);
                // Example: current universal book 5 and a new match 12 leave ServiceBookOld as 5
                // and ServiceBook as 12; whatever was previous before is cleared first.
                ServiceBookOld = ServiceBook.GetById(this.ServiceBook_ID.Value);
                ServiceBook = ServiceBook.GetById(serviceBookId);
                LinqHelper.Context.SubmitChanges();
                LinqHelper.Context.Refresh(RefreshMode.OverwriteCurrentValues, this);
            }
        }
    }

    /// <summary>
    /// Returns the best-matching service book id, trying the most specific criteria first and 0
    /// when even the universal fallback finds nothing.
    /// </summary>
    private int GetServiceBookIdNew()
    {
        var servBookId = 0;

        // The query runs once and the list is filtered in memory afterwards; reference comparisons
        // on brand, model and engine match by entity.
        var links = LinqHelper.Context.ServiceBookLinks.Where(item => item.CarBrand == CarBrands && item.CarModel == CarModels && item.Engine == Engine).ToList();
        if (links.Count > 0)
        {
            // With one matching link its book wins regardless of year or transmission.
            if (links.Count == 1)
                return links[0].ServiceBook.Id;

            // With several links, the first whose year range contains CreateYear and whose
            // transmission matches is preferred; a null CreateYear matches no range.
            servBookId = links.Where(item => CreateYear >= item.StartYear && CreateYear <= item.EndYear && item.TransmissionType == Transmission).Select(item => item.ServiceBook.Id).FirstOrDefault();
            // FirstOrDefault over ids yields 0 when nothing matched, so 0 means no match in each
            // step.
            if (servBookId > 0)
                return servBookId;

            // Second try drops the transmission condition and keeps only the year range.
            servBookId = links.Where(item => CreateYear >= item.StartYear && CreateYear <= item.EndYear).Select(item => item.ServiceBook.Id).FirstOrDefault();
            if (servBookId > 0)
                return servBookId;
        }

        // A null or non-positive interval falls back to 10000, e.g. null gives 10000 and 15000
        // stays 15000.
        var maintenancesPriorityKm = MaintenancesPriorityKm > 0 ? MaintenancesPriorityKm.Value : 10000;
        // Looks for a universal book with the same interval and fuel type; Engine must be set
        // here, since its FuelType is read.
        var servBookIdOther =
            LinqHelper.Context.ServiceBooks.Where(item => item.UniversalBook == true && item.MaintenancesPriorityKm == maintenancesPriorityKm && item.FuelType == this.Engine.FuelType)
                .Select(item => item.Id)
                .FirstOrDefault();

        if (servBookIdOther > 0)
            return servBookIdOther;

        // Last resort is the first universal book of any kind, or 0 when there is none.
        return LinqHelper.Context.ServiceBooks.Where(item => item.UniversalBook == true).Select(item => item.Id).FirstOrDefault();
    }

}
