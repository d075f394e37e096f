/*
 * Maps a row of dbo.CONTENT_320_LIVE with a full name and a short name. Column setters skip
 * unchanged values and otherwise bracket the write with PropertyChanging and PropertyChanged,
 * which the LINQ to SQL data context uses to track edits. Four child collections route Add and
 * Remove through attach/detach methods that set or clear the child's reference back to this row;
 * for member cars that reference is named Transmission, for the others TransmissionType. The
 * constructor looks up the status row through LinqHelper.Context.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using DataLayer;
using QPModel.Data;

/// <summary>
/// Gearbox type list item (content 320). Member cars, service books, service book links and
/// message board ads point here. New instances start visible, not archived and with status 119.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_320_LIVE")]
public class TransmissionType : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// One empty-name instance reused for every PropertyChanging notification.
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
	
	private string _ShortName;
	
	/// <summary>
	/// Member cars whose Transmission_ID equals Id; the association name and back-reference differ
	/// from the other three sets.
	/// </summary>
	private EntitySet<UserCar> _UserCars;
	
	private EntitySet<ServiceBookLink> _ServiceBookLinks;
	
	private EntitySet<ServiceBook> _ServiceBooks;
	
	private EntitySet<MessageBoard> _MessagesBoard;
	
	private EntityRef<StatusType> _StatusType;
	
	public TransmissionType()
	{
		// Each EntitySet gets this object's attach/detach pair, so collection edits also update
		// the child side.
		this._UserCars = new EntitySet<UserCar>(new Action<UserCar>(this.attach_UserCars), new Action<UserCar>(this.detach_UserCars));
		this._ServiceBookLinks = new EntitySet<ServiceBookLink>(new Action<ServiceBookLink>(this.attach_ServiceBookLinks), new Action<ServiceBookLink>(this.detach_ServiceBookLinks));
		this._ServiceBooks = new EntitySet<ServiceBook>(new Action<ServiceBook>(this.attach_ServiceBooks), new Action<ServiceBook>(this.detach_ServiceBooks));
		this._MessagesBoard = new EntitySet<MessageBoard>(new Action<MessageBoard>(this.attach_MessagesBoard), new Action<MessageBoard>(this.detach_MessagesBoard));
		this._StatusType = default(EntityRef<StatusType>);
		// Must run last, because OnCreated sets _StatusType, which has just been reset here.
		OnCreated();
	}
	
	/// <summary>
	/// Zero on a new instance; the identity comes from the database on insert and is synced back by
	/// AutoSync.OnInsert.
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
			// Equal values return early with no events and no change mark.
			if ((this._Id != value))
			{
				// The changing event precedes the write so the original value can still be
				// captured.
				this.SendPropertyChanging();
				this._Id = value;
				this.SendPropertyChanged("Id");
			}
		}
	}
	
	/// <summary>
	/// Foreign key for StatusType; OnCreated sets the key and the loaded reference at once.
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
	/// Numeric column exposed as bool.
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
	/// Left at DateTime.MinValue by the constructor until a caller assigns it.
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
	
	/// <summary>
	/// Zero on a new instance until a caller sets it.
	/// </summary>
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
	
	/// <summary>
	/// Nullable NVarChar(255) column, independent of Name; neither setter checks length.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Сокращение]", Storage="_ShortName", DbType="NVarChar(255)")]
	public string ShortName
	{
		get
		{
			return this._ShortName;
		}
		set
		{
			if ((this._ShortName != value))
			{
				this.SendPropertyChanging();
				this._ShortName = value;
				this.SendPropertyChanged("ShortName");
			}
		}
	}
	
	/// <summary>
	/// Matches UserCar rows on Transmission_ID, unlike the TransmissionType_ID key of the other
	/// three sets.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Transmission_UserCar", Storage="_UserCars", ThisKey="Id", OtherKey="Transmission_ID")]
	public EntitySet<UserCar> UserCars
	{
		get
		{
			return this._UserCars;
		}
		set
		{
			// Assign fills the existing set in place, keeping its attach/detach callbacks.
			this._UserCars.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TransmissionType_ServiceBookLink", Storage="_ServiceBookLinks", ThisKey="Id", OtherKey="TransmissionType_ID")]
	public EntitySet<ServiceBookLink> ServiceBookLinks
	{
		get
		{
			return this._ServiceBookLinks;
		}
		set
		{
			this._ServiceBookLinks.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TransmissionType_ServiceBook", Storage="_ServiceBooks", ThisKey="Id", OtherKey="TransmissionType_ID")]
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TransmissionType_MessageBoard", Storage="_MessagesBoard", ThisKey="Id", OtherKey="TransmissionType_ID")]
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
	/// This side holds the key: StatusTypeId is compared with StatusType.Id.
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
			// Reference comparison; assigning another object for the same status still raises both
			// events.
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
			// Always an empty property name, meaning the change is not tied to one property.
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			// A new args object per call, carrying the property's name.
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	
	/// <summary>
	/// Raises this entity's changing event, then points the added car's Transmission at this row.
	/// </summary>
	private void attach_UserCars(UserCar entity)
	{
		this.SendPropertyChanging();
		entity.Transmission = this;
	}
	
	/// <summary>
	/// Clears Transmission on a car removed from UserCars.
	/// </summary>
	private void detach_UserCars(UserCar entity)
	{
		this.SendPropertyChanging();
		entity.Transmission = null;
	}
	
	/// <summary>
	/// Link rows, service books and ads below follow the same pattern through their
	/// TransmissionType property.
	/// </summary>
	private void attach_ServiceBookLinks(ServiceBookLink entity)
	{
		this.SendPropertyChanging();
		entity.TransmissionType = this;
	}
	
	private void detach_ServiceBookLinks(ServiceBookLink entity)
	{
		this.SendPropertyChanging();
		entity.TransmissionType = null;
	}
	
	private void attach_ServiceBooks(ServiceBook entity)
	{
		this.SendPropertyChanging();
		entity.TransmissionType = this;
	}
	
	private void detach_ServiceBooks(ServiceBook entity)
	{
		this.SendPropertyChanging();
		entity.TransmissionType = null;
	}
	
	private void attach_MessagesBoard(MessageBoard entity)
	{
		this.SendPropertyChanging();
		entity.TransmissionType = this;
	}
	
	private void detach_MessagesBoard(MessageBoard entity)
	{
		this.SendPropertyChanging();
		entity.TransmissionType = null;
	}
	
	/// <summary>
	/// Runs for every construction, including instances LINQ to SQL materializes from query
	/// results; the row's column values then replace these defaults.
	/// </summary>
	private void OnCreated()
	{
		_Visible = true;
		_Archive = false;
		// New items start with the fixed status id 119; Single throws unless exactly one status
		// row has it. Fields are set directly so no change events fire during construction.
		_StatusTypeId = Common.Consts.WephSiteStatusId;
		// LinqHelper.Context supplies the per-request context, or the thread's own when no request
		// exists; the lambda reads the id set just above.
		_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
	}
}
