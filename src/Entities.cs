/*
 * Two LINQ to SQL entity classes, each mapped to one live content table: car colours and the
 * `SexArticle` table. In both classes every column setter raises `PropertyChanging` before a real
 * change and `PropertyChanged` after it, so a `DataContext` can track edits. Uppercase properties
 * expose the same columns a second time, as `decimal` and `DateTime` values, and turn the boolean
 * flags into 1 or 0. Construction calls `OnCreated`, which makes the item visible and not archived
 * and loads its status row from the shared `LinqHelper.Context`, so that context must be usable
 * before either class is created. `CarColor` also offers two static lookups, and both pass through
 * `ForFrontEnd`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Data.Linq;
using Quantumart.QPublishing.Database;
using DataLayer;
using System.Data.Linq.Mapping;

#pragma warning disable 1591

/// <summary>
/// Maps `CarColor` to its live table. Each colour owns a set of `UserCar` rows linked through their
/// `Color_ID`, and holds one `StatusType` reference.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_328_LIVE")]
public class CarColor : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
{
    
	/// <summary>
	/// Every `PropertyChanging` event reuses this single argument object with an empty property
	/// name, so listeners learn that some property is about to change, but not which one.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _Id;
	
	private int _StatusTypeId;
	
	private bool _Visible;
	
	private bool _Archive;
	
	private System.DateTime _Created;
	
	private System.DateTime _Modified;
	
	private int _LastModifiedBy;
	
	private string _Color;
	
	/// <summary>
	/// Lazily loaded child rows. The attach and detach callbacks given in the constructor keep each
	/// child's back reference in step with this set.
	/// </summary>
	private EntitySet<UserCar> _UserCars;
	
	private EntityRef<StatusType> _StatusType;
    
    public CarColor()
	{
		// Adding a `UserCar` to the set calls `attach_UserCars`, and removing one calls
		// `detach_UserCars`.
		this._UserCars = new EntitySet<UserCar>(new Action<UserCar>(this.attach_UserCars), new Action<UserCar>(this.detach_UserCars));
		this._StatusType = default(EntityRef<StatusType>);
		// Runs after the fields are set up, so the defaults it writes replace the zero values; it
		// also queries the database.
		OnCreated();
	}
	
	/// <summary>
	/// The database generates the identity on insert, and `AutoSync.OnInsert` copies the new key
	/// back into `_Id` after the insert.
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
			// Nothing happens when the same value is assigned again, so no change notification is
			// raised.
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
	/// The column holds a decimal while the property is a bool. The uppercase `VISIBLE` property
	/// below gives the numeric view of the same column.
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
	/// The column name is a bracketed non-Latin identifier. The column is nullable and holds up to
	/// 255 characters.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Цвет]", Storage="_Color", DbType="NVarChar(255)")]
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Color_UserCar", Storage="_UserCars", ThisKey="Id", OtherKey="Color_ID")]
	public EntitySet<UserCar> UserCars
	{
		get
		{
			return this._UserCars;
		}
		set
		{
			// `Assign` replaces the whole contents of the set, which fires the detach and attach
			// callbacks for the rows that leave and join.
			this._UserCars.Assign(value);
		}
	}
	
	/// <summary>
	/// Foreign key reference resolved through `StatusTypeId`. The setter raises events only when a
	/// different entity is assigned.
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
	/// Virtual, so a subclass can change how change notifications go out.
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
			// A new argument object is created for each call, carrying the name of the changed
			// property.
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	
	/// <summary>
	/// Callback run by `_UserCars` when a row is added. It points the child's `Color` back at this
	/// colour.
	/// </summary>
	private void attach_UserCars(UserCar entity)
	{
		this.SendPropertyChanging();
		entity.Color = this;
	}
	
	/// <summary>
	/// Callback run when a row is removed. It clears the child's `Color` reference.
	/// </summary>
	private void detach_UserCars(UserCar entity)
	{
		this.SendPropertyChanging();
		entity.Color = null;
	}
	
	/// <summary>
	/// A second mapping of the key column that reads and writes it as a decimal. Writing goes
	/// through `Id` with an explicit cast, so 5.7 becomes 5, and a value outside the `int` range
	/// throws `OverflowException`.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
	public decimal CONTENT_ITEM_ID
	{
		get {return Id;}
		set {Id = (int)value;}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
	public System.DateTime MODIFIED
	{
		get {return Modified;}
		set {Modified = value;}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
	public System.DateTime CREATED
	{
		get {return Created;}
		set {Created = value;}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
	public Decimal ARCHIVE
	{
		// Getter turns true into 1 and false into 0. The setter is true only for exactly 1, so a
		// value of 2 gives false.
		get {return Archive ? 1 : 0;}
		set {Archive = (value == 1);}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
	public Decimal VISIBLE
	{
		get {return Visible ? 1 : 0;}
		set {Visible = (value == 1);}
	}

	/// <summary>
	/// Returns every colour that passes `ForFrontEnd`, sorted by the colour text and fully loaded
	/// into a list. The list is empty when no row matches.
	/// </summary>
	public static List<CarColor> GetCarColors()
	{
		return (LinqHelper.Context.CarColors
			.ForFrontEnd()
			.OrderBy(cc => cc.Color)
			.ToList());
	}

	/// <summary>
	/// Returns the first matching colour that passes `ForFrontEnd`, or null when none matches.
	/// </summary>
	public static CarColor GetCarColorByID(int color_id)
	{
		return (LinqHelper.Context.CarColors
			.ForFrontEnd()
			.Where(cc => cc.Id == color_id)
			.FirstOrDefault());
	}
	

	/// <summary>
	/// Empty hook; nothing in this code calls it.
	/// </summary>
	private void OnLoaded()
	{
	}
	
	/// <summary>
	/// Writes the backing fields directly, bypassing the setters, so a fresh object raises no
	/// change events. `Single` throws when the context holds no status type with this id, or more
	/// than one.
	/// </summary>
	private void OnCreated()
	{
		_Visible = true;
		_Archive = false;
		_StatusTypeId = Common.Consts.WephSiteStatusId;
		_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
	}
}

/// <summary>
/// Same mapping pattern as `CarColor`, but with no base class and no static lookups. Its child set
/// holds `Member` rows linked through `Sex_ID`.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_330_LIVE")]
public class SexArticle : INotifyPropertyChanging, INotifyPropertyChanged
{
    
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _Id;
	
	private int _StatusTypeId;
	
	private bool _Visible;
	
	private bool _Archive;
	
	private System.DateTime _Created;
	
	private System.DateTime _Modified;
	
	private int _LastModifiedBy;

	private string _Sex;

	private string _Alias;
	
	/// <summary>
	/// Members whose `Sex_ID` refers to this item, kept in step through `attach_Members` and
	/// `detach_Members`.
	/// </summary>
	private EntitySet<Member> _Members;
	
	private EntityRef<StatusType> _StatusType;
    
    public SexArticle()
	{
		this._Members = new EntitySet<Member>(new Action<Member>(this.attach_Members), new Action<Member>(this.detach_Members));
		this._StatusType = default(EntityRef<StatusType>);
		// Sets the visible, not-archived and status defaults, and loads the status row from the
		// shared context.
		OnCreated();
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
	public int Id
	{
		get
		{
			return this._Id;
		}
		set
		{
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Пол]", Storage="_Sex", DbType="NVarChar(255)")]
	public string Sex
	{
		get
		{
			return this._Sex;
		}
		set
		{
			if ((this._Sex != value))
			{
				this.SendPropertyChanging();
				this._Sex = value;
				this.SendPropertyChanged("Sex");
			}
		}
	}
	
	/// <summary>
	/// Bracketed non-Latin column name. The column holds at most one character.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Сокращение]", Storage="_Alias", DbType="NVarChar(1)")]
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Sex_Member", Storage="_Members", ThisKey="Id", OtherKey="Sex_ID")]
	public EntitySet<Member> Members
	{
		get
		{
			return this._Members;
		}
		set
		{
			// Replaces the member set, which runs the attach and detach callbacks for the rows
			// that change.
			this._Members.Assign(value);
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
	/// Points an added member's `Sex` reference at this item.
	/// </summary>
	private void attach_Members(Member entity)
	{
		this.SendPropertyChanging();
		entity.Sex = this;
	}
	
	/// <summary>
	/// Clears the `Sex` reference of a member removed from the set.
	/// </summary>
	private void detach_Members(Member entity)
	{
		this.SendPropertyChanging();
		entity.Sex = null;
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
	public decimal CONTENT_ITEM_ID
	{
		get {return Id;}
		// The decimal is cast to `int`, so any fraction is dropped and a value outside the `int`
		// range throws.
		set {Id = (int)value;}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
	public System.DateTime MODIFIED
	{
		get {return Modified;}
		set {Modified = value;}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
	public System.DateTime CREATED
	{
		get {return Created;}
		set {Created = value;}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
	public Decimal ARCHIVE
	{
		get {return Archive ? 1 : 0;}
		// Only a stored value of exactly 1 counts as archived.
		set {Archive = (value == 1);}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
	public Decimal VISIBLE
	{
		get {return Visible ? 1 : 0;}
		// Only a stored value of exactly 1 counts as visible.
		set {Visible = (value == 1);}
	}
	
	
	private void OnLoaded()
	{
	}
	
	/// <summary>
	/// Same defaults as `CarColor`, and `Single` throws unless exactly one status type has the
	/// configured id.
	/// </summary>
	private void OnCreated()
	{
		_Visible = true;
		_Archive = false;
		_StatusTypeId = Common.Consts.WephSiteStatusId;
		_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
	}
}
#pragma warning restore 1591
