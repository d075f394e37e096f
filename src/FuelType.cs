/*
 * Maps a row of dbo.CONTENT_321_LIVE for LINQ to SQL change tracking. A column setter does nothing
 * when the value is unchanged; otherwise it raises PropertyChanging before the write and
 * PropertyChanged after it, which is how the data context learns the entity is dirty. The three
 * child collections call back into attach/detach methods that set or clear each child's FuelType,
 * keeping both sides of a link in step. Construction reads the status row through
 * LinqHelper.Context, so creating an instance needs the database.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using DataLayer;

/// <summary>
/// Fuel type list item (content 321). Engines, service books and message board ads point here
/// through their [Тип топлива] columns. New instances start visible, not archived and with status 119.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_321_LIVE")]
public class FuelType : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// Shared by every notification, since PropertyChanging is always raised with an empty property
	/// name.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _Id;
	
	private int _StatusTypeId;
	
	private bool _Visible;
	
	private bool _Archive;
	
	private System.DateTime _Created;
	
	private System.DateTime _Modified;
	
	private int _LastModifiedBy;
	
	private string _Name;
	
	private EntitySet<Engine> _Engines;
	
	private EntitySet<ServiceBook> _ServiceBooks;
	
	private EntitySet<MessageBoard> _MessagesBoard;
	
	private EntityRef<StatusType> _StatusType;
	
	public FuelType()
	{
		// Handing the attach/detach methods to each EntitySet makes every Add or Remove on the
		// collection update the child's back-reference.
		this._Engines = new EntitySet<Engine>(new Action<Engine>(this.attach_Engines), new Action<Engine>(this.detach_Engines));
		this._ServiceBooks = new EntitySet<ServiceBook>(new Action<ServiceBook>(this.attach_ServiceBooks), new Action<ServiceBook>(this.detach_ServiceBooks));
		this._MessagesBoard = new EntitySet<MessageBoard>(new Action<MessageBoard>(this.attach_MessagesBoard), new Action<MessageBoard>(this.detach_MessagesBoard));
		this._StatusType = default(EntityRef<StatusType>);
		// Must run last, because OnCreated sets _StatusType, which has just been reset here.
		OnCreated();
	}
	
	/// <summary>
	/// The database assigns the identity on insert and AutoSync.OnInsert copies it back after
	/// SubmitChanges, so a new instance has Id 0 until it is submitted.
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
			// Assigning the current value raises no events, so the entity is not marked changed.
			if ((this._Id != value))
			{
				// Raised before the field changes so the tracker can still read the original
				// value.
				this.SendPropertyChanging();
				this._Id = value;
				this.SendPropertyChanged("Id");
			}
		}
	}
	
	/// <summary>
	/// Key of the StatusType association below; OnCreated fills it and the reference together.
	/// </summary>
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
	/// Numeric column read as bool.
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
	/// Not set by the constructor: a new instance holds DateTime.MinValue here until a caller
	/// assigns it.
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
	/// Nullable, and the setter does not check the 255-character limit.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Название]", Storage="_Name", DbType="NVarChar(255)")]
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FuelType_Engine", Storage="_Engines", ThisKey="Id", OtherKey="FuelType_ID")]
	public EntitySet<Engine> Engines
	{
		get
		{
			return this._Engines;
		}
		set
		{
			// Assign loads the given items into the existing set instead of replacing it, so the
			// attach/detach callbacks stay wired.
			this._Engines.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FuelType_ServiceBook", Storage="_ServiceBooks", ThisKey="Id", OtherKey="FuelType_ID")]
	public EntitySet<ServiceBook> ServiceBooks
	{
		get
		{
			return this._ServiceBooks;
		}
		set
		{
			this._ServiceBooks.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FuelType_MessageBoard", Storage="_MessagesBoard", ThisKey="Id", OtherKey="FuelType_ID")]
	public EntitySet<MessageBoard> MessagesBoard
	{
		get
		{
			return this._MessagesBoard;
		}
		set
		{
			this._MessagesBoard.Assign(value);
		}
	}
	
	/// <summary>
	/// IsForeignKey marks this side as holding the key: StatusTypeId here matches StatusType.Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
	public StatusType StatusType
	{
		get
		{
			return this._StatusType.Entity;
		}
		set
		{
			// Compared by reference, so a different object for the same status row still counts as
			// a change.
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
	/// Runs on Engines.Add: raises this entity's changing event, then points the engine at this
	/// fuel type.
	/// </summary>
	private void attach_Engines(Engine entity)
	{
		this.SendPropertyChanging();
		entity.FuelType = this;
	}
	
	/// <summary>
	/// Runs on Engines.Remove and clears the engine's reference to this fuel type.
	/// </summary>
	private void detach_Engines(Engine entity)
	{
		this.SendPropertyChanging();
		entity.FuelType = null;
	}
	
	private void attach_ServiceBooks(ServiceBook entity)
	{
		this.SendPropertyChanging();
		entity.FuelType = this;
	}
	
	private void detach_ServiceBooks(ServiceBook entity)
	{
		this.SendPropertyChanging();
		entity.FuelType = null;
	}
	
	/// <summary>
	/// Same pairing for message board ads: Add sets FuelType, Remove clears it.
	/// </summary>
	private void attach_MessagesBoard(MessageBoard entity)
	{
		this.SendPropertyChanging();
		entity.FuelType = this;
	}
	
	private void detach_MessagesBoard(MessageBoard entity)
	{
		this.SendPropertyChanging();
		entity.FuelType = null;
	}
	
	/// <summary>
	/// Also runs when LINQ to SQL builds an instance from a query row, which then overwrites these
	/// defaults with the row's values; each run calls the status lookup.
	/// </summary>
	private void OnCreated()
	{
		_Visible = true;
		_Archive = false;
		// New items start with the fixed status id 119; Single throws unless exactly one status
		// row has it. Fields are set directly so no change events fire during construction.
		_StatusTypeId = Common.Consts.WephSiteStatusId;
		// The lambda reads the field set just above; outside a web request LinqHelper.Context is
		// the current thread's context.
		_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
	}
}
