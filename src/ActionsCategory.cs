/*
 * Maps one row of dbo.CONTENT_308_LIVE to an object LINQ to SQL can track and update. Each scalar
 * setter compares first and, only on a real change, raises PropertyChanging before storing and
 * PropertyChanged after; that is how the change tracker learns of edits. The link rows in
 * ActionToCategories keep their back reference in step through the attach and detach callbacks.
 * Constructing an instance reads the status table through LinqHelper.Context, so a data context
 * must be available whenever one is created, including when LINQ to SQL materialises rows.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

/// <summary>
/// Promotion category (content 308). Promotions are linked to categories through ActionToCategory
/// (dbo.LINK_19). New instances start visible, not archived and with status 119.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_308_LIVE")]
public class ActionsCategory : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// One shared instance with an empty property name serves every PropertyChanging call, so
	/// listeners learn that something will change but not which property.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _Id;
	
	private int _StatusTypeId;
	
	private bool _Visible;
	
	private bool _Archive;
	
	private System.DateTime _Created;
	
	private System.DateTime _Modified;
	
	private int _LastModifiedBy;
	
	private string _Title;
	
	private string _Alias;
	
	/// <summary>
	/// Empty on a new instance until rows are added or the set is loaded from the database.
	/// </summary>
	private EntitySet<ActionToCategory> _ActionToCategories;
	
	private EntityRef<StatusType> _StatusType;
	
	public ActionsCategory()
	{
		// The callbacks run when a link row is added to or removed from the set, and they point
		// that row's ActionsCategory at this category or at null.
		this._ActionToCategories = new EntitySet<ActionToCategory>(new Action<ActionToCategory>(this.attach_ActionToCategories), new Action<ActionToCategory>(this.detach_ActionToCategories));
		this._StatusType = default(EntityRef<StatusType>);
		// Must run last, because OnCreated sets _StatusType, which has just been reset here.
		OnCreated();
	}
	
	/// <summary>
	/// The identity is generated by the database; AutoSync.OnInsert copies it back after the insert
	/// is submitted, so a new category reads 0 until then.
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
			// Assigning the same value fires no events, so it leaves the object unmarked as
			// changed.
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
	/// The bool is stored in a Decimal(18,0) column, as is Archive below.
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
	/// The bracketed column name is quoted so SQL accepts its non-Latin characters; Title may be
	/// null.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Название]", Storage="_Title", DbType="NVarChar(255)")]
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Псевдоним]", Storage="_Alias", DbType="NVarChar(255)")]
	public string Alias
	{
		get
		{
			return this._Alias;
		}
		set
		{
			if ((this._Alias != value))
			{
				this.SendPropertyChanging();
				this._Alias = value;
				this.SendPropertyChanged("Alias");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ActionsCategory_19", Storage="_ActionToCategories", ThisKey="Id", OtherKey="ActionsCategory_ID")]
	public EntitySet<ActionToCategory> ActionToCategories
	{
		get
		{
			return this._ActionToCategories;
		}
		set
		{
			// Assign replaces the set's contents with the given items, each passing through the
			// attach and detach callbacks.
			this._ActionToCategories.Assign(value);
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
			// Raised before the field changes, so a tracking context can snapshot the original
			// values first.
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			// A new PropertyChangedEventArgs carrying the property name is built for each raised
			// change, unlike the shared changing args.
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	
	private void attach_ActionToCategories(ActionToCategory entity)
	{
		// The category raises its own PropertyChanging before rewriting the link's back reference.
		this.SendPropertyChanging();
		entity.ActionsCategory = this;
	}
	
	private void detach_ActionToCategories(ActionToCategory entity)
	{
		this.SendPropertyChanging();
		// A link leaving the set has its category reference cleared.
		entity.ActionsCategory = null;
	}
	
	private void OnCreated()
	{
		_Visible = true;
		_Archive = false;
		// New items start with the fixed status id 119; Single throws unless exactly one status
		// row has it. Fields are set directly so no change events fire during construction.
		_StatusTypeId = Common.Consts.WephSiteStatusId;
		// The lookup runs against whatever LinqHelper.Context returns at the moment of
		// construction.
		_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
	}
}
