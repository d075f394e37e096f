/*
 * Maps one row of dbo.CONTENT_363 for LINQ to SQL change tracking. Property setters skip unchanged
 * values and otherwise bracket the store with PropertyChanging and PropertyChanged. GarageCars
 * holds the cars referring to this picture, and its attach and detach callbacks rewrite each car's
 * AerographyCar reference. Creating an instance queries LinqHelper.Context for the status row, so
 * construction needs a reachable data context.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

/// <summary>
/// Airbrush picture offered for garage cars (content 363). Garage cars point here through
/// [Аэрография]. New instances start visible, not archived and with status 119.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_363")]
public class AerographyCar : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// Shared empty-named args for all PropertyChanging events; listeners can't tell which property
	/// is about to change.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _Id;
	
	private int _StatusTypeId;
	
	private bool _Visible;
	
	private bool _Archive;
	
	private System.DateTime _Created;
	
	private System.DateTime _Modified;
	
	private int _LastModifiedBy;
	
	private string _Image;
	
	/// <summary>
	/// Empty for a new instance; filled on demand once the object is attached to a context.
	/// </summary>
	private EntitySet<GarageCar> _GarageCars;
	
	private EntityRef<StatusType> _StatusType;
	
	public AerographyCar()
	{
		// Adding a GarageCar to the set calls attach_GarageCars, and removing one calls
		// detach_GarageCars.
		this._GarageCars = new EntitySet<GarageCar>(new Action<GarageCar>(this.attach_GarageCars), new Action<GarageCar>(this.detach_GarageCars));
		this._StatusType = default(EntityRef<StatusType>);
		// Must run last, because OnCreated sets _StatusType, which has just been reset here.
		OnCreated();
	}
	
	/// <summary>
	/// Filled by the database on insert and copied back after SubmitChanges; until then the value
	/// is 0.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
	public int Id
	{
		get
		{
			return this._Id;
		}
		set
		{
			// Equal values return without events, so the row is not marked dirty.
			if ((this._Id != value))
			{
				this.SendPropertyChanging();
				this._Id = value;
				this.SendPropertyChanged("Id");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="STATUS_TYPE_ID", Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL")]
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
	/// Stored as Decimal(18,0) though exposed as bool.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE", Storage="_Visible", DbType="Decimal(18,0) NOT NULL")]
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE", Storage="_Archive", DbType="Decimal(18,0) NOT NULL")]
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
	
	/// <summary>
	/// Neither Created nor Modified is set by this class; a new instance holds default(DateTime)
	/// until a caller assigns it.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED", Storage="_Created", DbType="DateTime NOT NULL")]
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED", Storage="_Modified", DbType="DateTime NOT NULL")]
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LAST_MODIFIED_BY", Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL")]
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
	/// The bracketed name is quoted for SQL; Image is a nullable NVarChar(255).
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Изображение]", Storage="_Image", DbType="NVarChar(255)")]
	public string Image
	{
		get
		{
			return this._Image;
		}
		set
		{
			if ((this._Image != value))
			{
				this.SendPropertyChanging();
				this._Image = value;
				this.SendPropertyChanged("Image");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AerographyCar_GarageCar", Storage="_GarageCars", ThisKey="Id", OtherKey="AerographyCar_ID")]
	public EntitySet<GarageCar> GarageCars
	{
		get
		{
			return this._GarageCars;
		}
		set
		{
			// Assign swaps in the given cars as the whole set.
			this._GarageCars.Assign(value);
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
	
	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			// Fired before the store so a tracking context can capture original values.
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			// Carries the property name, unlike the changing event.
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	
	private void attach_GarageCars(GarageCar entity)
	{
		// Raised on this picture before the car's reference is repointed.
		this.SendPropertyChanging();
		entity.AerographyCar = this;
	}
	
	private void detach_GarageCars(GarageCar entity)
	{
		this.SendPropertyChanging();
		// Sets the car's reference to null when it leaves the set.
		entity.AerographyCar = null;
	}
	
	private void OnCreated()
	{
		// Constructing any instance, including one LINQ to SQL builds while reading rows, runs the
		// status lookup below.
		_Visible = true;
		_Archive = false;
		// New items start with the fixed status id 119; Single throws unless exactly one status
		// row has it. Fields are set directly so no change events fire during construction.
		_StatusTypeId = Common.Consts.WephSiteStatusId;
		_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
	}
}
