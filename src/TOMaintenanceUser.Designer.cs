using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using DataLayer;

partial class TOMaintenanceUser : INotifyPropertyChanging, INotifyPropertyChanged
{
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

	private int _Id;
	private int _StatusTypeId;
	private bool _Visible;
	private bool _Archive;
	private DateTime _Created;
	private DateTime _Modified;
	private int _LastModifiedBy;
	private int? _ServiceBook;
	private int? _UserCar;
	private int? _Maintenance;
	private int? _MileageKm;
	private DateTime? _Date;
	private int? _PriceRub;
	private EntityRef<ServiceBook> _ServiceBook1;
	private EntityRef<UserCar> _UserCar1;
	private EntityRef<TOMaintenance> _Maintenance1;
	private EntitySet<MaintenanceUserToWorkDetail> _MaintenanceUserToWorkDetails;
	private EntityRef<StatusType> _StatusType;

	partial void OnLoaded();
	partial void OnCreated();

	public TOMaintenanceUser()
	{
		_ServiceBook1 = default(EntityRef<ServiceBook>);
		_UserCar1 = default(EntityRef<UserCar>);
		_Maintenance1 = default(EntityRef<TOMaintenance>);
		_MaintenanceUserToWorkDetails = new EntitySet<MaintenanceUserToWorkDetail>(new Action<MaintenanceUserToWorkDetail>(attach_MaintenanceUserToWorkDetails), new Action<MaintenanceUserToWorkDetail>(detach_MaintenanceUserToWorkDetails));
		_StatusType = default(EntityRef<StatusType>);
		OnCreated();
	}

	[Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
	public int Id
	{
		get { return _Id; }
		set
		{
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

	[Column(Name = "[Сервисная книжка]", Storage = "_ServiceBook", DbType = "Decimal(18,0)")]
	public int? ServiceBook_ID
	{
		get { return _ServiceBook; }
		set
		{
			if (_ServiceBook != value)
			{
				SendPropertyChanging();
				_ServiceBook = value;
				SendPropertyChanged("ServiceBook_ID");
			}
		}
	}

	[Column(Name = "[Машина пользователя]", Storage = "_UserCar", DbType = "Decimal(18,0)")]
	public int? UserCar_ID
	{
		get { return _UserCar; }
		set
		{
			if (_UserCar != value)
			{
				SendPropertyChanging();
				_UserCar = value;
				SendPropertyChanged("UserCar_ID");
			}
		}
	}

	[Column(Name = "[Тех обслуживание]", Storage = "_Maintenance", DbType = "Decimal(18,0)")]
	public int? Maintenance_ID
	{
		get { return _Maintenance; }
		set
		{
			if (_Maintenance != value)
			{
				SendPropertyChanging();
				_Maintenance = value;
				SendPropertyChanged("Maintenance_ID");
			}
		}
	}

	[Column(Name = "[Пробег км]", Storage = "_MileageKm", DbType = "Decimal(38,0)")]
	public int? MileageKm
	{
		get { return _MileageKm; }
		set
		{
			if (_MileageKm != value)
			{
				SendPropertyChanging();
				_MileageKm = value;
				SendPropertyChanged("MileageKm");
			}
		}
	}

	[Column(Name = "[Дата проведения]", Storage = "_Date", DbType = "DateTime")]
	public DateTime? Date
	{
		get { return _Date; }
		set
		{
			if (_Date != value)
			{
				SendPropertyChanging();
				_Date = value;
				SendPropertyChanged("Date");
			}
		}
	}

	[Column(Name = "[Стоимость руб]", Storage = "_PriceRub", DbType = "Decimal(38,0)")]
	public int? PriceRub
	{
		get { return _PriceRub; }
		set
		{
			if (_PriceRub != value)
			{
				SendPropertyChanging();
				_PriceRub = value;
				SendPropertyChanged("PriceRub");
			}
		}
	}

	[Association(Name = "ServiceBook_TOMaintenanceUser", Storage = "_ServiceBook1", ThisKey = "ServiceBook_ID", OtherKey = "Id", IsForeignKey = true)]
	public ServiceBook ServiceBook
	{
		get { return _ServiceBook1.Entity; }
		set
		{
			ServiceBook previousValue = _ServiceBook1.Entity;
			if (previousValue != value || !_ServiceBook1.HasLoadedOrAssignedValue)
			{
				SendPropertyChanging();
				if (previousValue != null)
				{
					_ServiceBook1.Entity = null;
					previousValue.TOMaintenancesUser.Remove(this);
				}
				_ServiceBook1.Entity = value;
				if (value != null)
				{
					value.TOMaintenancesUser.Add(this);
					_ServiceBook = value.Id;
				}
				else
				{
					_ServiceBook = default(int?);
				}
				SendPropertyChanged("ServiceBook");
			}
		}
	}

	[Association(Name = "UserCar_TOMaintenanceUser", Storage = "_UserCar1", ThisKey = "UserCar_ID", OtherKey = "Id", IsForeignKey = true)]
	public UserCar UserCar
	{
		get { return _UserCar1.Entity; }
		set
		{
			UserCar previousValue = _UserCar1.Entity;
			if (previousValue != value || !_UserCar1.HasLoadedOrAssignedValue)
			{
				SendPropertyChanging();
				if (previousValue != null)
				{
					_UserCar1.Entity = null;
					previousValue.TOMaintenancesUser.Remove(this);
				}
				_UserCar1.Entity = value;
				if (value != null)
				{
					value.TOMaintenancesUser.Add(this);
					_UserCar = value.Id;
				}
				else
				{
					_UserCar = default(int?);
				}
				SendPropertyChanged("UserCar");
			}
		}
	}

	[Association(Name = "Maintenance_TOMaintenanceUser", Storage = "_Maintenance1", ThisKey = "Maintenance_ID", OtherKey = "Id", IsForeignKey = true)]
	public TOMaintenance Maintenance
	{
		get { return _Maintenance1.Entity; }
		set
		{
			TOMaintenance previousValue = _Maintenance1.Entity;
			if (previousValue != value || !_Maintenance1.HasLoadedOrAssignedValue)
			{
				SendPropertyChanging();
				if (previousValue != null)
				{
					_Maintenance1.Entity = null;
					previousValue.TOMaintenancesUser.Remove(this);
				}
				_Maintenance1.Entity = value;
				if (value != null)
				{
					value.TOMaintenancesUser.Add(this);
					_Maintenance = value.Id;
				}
				else
				{
					_Maintenance = default(int?);
				}
				SendPropertyChanged("Maintenance");
			}
		}
	}

	[Association(Name = "TOMaintenanceUser_27", Storage = "_MaintenanceUserToWorkDetails", ThisKey = "Id", OtherKey = "TOMaintenanceUser_ID")]
	public EntitySet<MaintenanceUserToWorkDetail> MaintenanceUserToWorkDetails
	{
		get { return _MaintenanceUserToWorkDetails; }
		set { _MaintenanceUserToWorkDetails.Assign(value); }
	}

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
			PropertyChanging(this, emptyChangingEventArgs);
	}

	protected virtual void SendPropertyChanged(string propertyName)
	{
		if (PropertyChanged != null)
			PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
	}

	private void attach_MaintenanceUserToWorkDetails(MaintenanceUserToWorkDetail entity)
	{
		SendPropertyChanging();
		entity.TOMaintenanceUser = this;
	}

	private void detach_MaintenanceUserToWorkDetails(MaintenanceUserToWorkDetail entity)
	{
		SendPropertyChanging();
		entity.TOMaintenanceUser = null;
	}
}
