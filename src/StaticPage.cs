/*
 * Maps one row of a content table to an object that LINQ to SQL can load, track and save. Every
 * setter compares the new value with the stored one and, only when it differs, raises
 * PropertyChanging before the write and PropertyChanged after it, so a DataContext can track the
 * edit. The constructor fills in defaults and looks up a status record through a shared context.
 * The decimal-typed properties at the end expose the same columns as the typed ones, converting
 * values as they pass through.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

[global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.CONTENT_358")]
public class StaticPage : INotifyPropertyChanging, INotifyPropertyChanged
{
	/// <summary>
	/// Shared by every instance and carries an empty property name, so PropertyChanging listeners
	/// learn that the entity is about to change but not which member.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);


	private int _Id;

	private int _StatusTypeId;

	private bool _Visible;

	private bool _Archive;

	private System.DateTime _Created;

	private System.DateTime _Modified;

	private int _LastModifiedBy;

	private string _Param;

	private string _Body;

	private string _Title;

	/// <summary>
	/// Holds the associated status record. The default value means none is assigned or loaded yet.
	/// </summary>
	private EntityRef<StatusType> _StatusType;

	public StaticPage()
	{
		this._StatusType = default(EntityRef<StatusType>);
		// Runs after the association is reset, so the StatusType assignment made in OnCreated is
		// not overwritten.
		OnCreated();
	}

	/// <summary>
	/// Primary key generated by the database. AutoSync.OnInsert copies the generated value back
	/// after an insert. The Decimal(18,0) column is read into an int.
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
			// Assigning an equal value raises no events, so the change tracker records no edit.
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
	/// A Decimal column mapped to bool. The decimal-typed VISIBLE property below maps the same
	/// column.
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

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[URL идентификатор страницы]", Storage="_Param", DbType="NVarChar(255)")]
	public string Param
	{
		get
		{
			return this._Param;
		}
		set
		{
			if ((this._Param != value))
			{
				this.SendPropertyChanging();
				this._Param = value;
				this.SendPropertyChanged("Param");
			}
		}
	}

	/// <summary>
	/// UpdateCheck.Never leaves this NText column out of the optimistic concurrency comparison made
	/// on update.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Содержание]", Storage="_Body", DbType="NText", UpdateCheck=UpdateCheck.Never)]
	public string Body
	{
		get
		{
			return this._Body;
		}
		set
		{
			if ((this._Body != value))
			{
				this.SendPropertyChanging();
				this._Body = value;
				this.SendPropertyChanged("Body");
			}
		}
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Заголовок страницы]", Storage="_Title", DbType="NVarChar(255)")]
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

	/// <summary>
	/// Joins StatusTypeId on this row to Id on StatusType. The setter only replaces the referenced
	/// entity, and the constructor sets StatusTypeId separately.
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
	/// Called by every setter before the field is written, so a subscribed DataContext sees the
	/// entity before the change.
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

	private void OnLoaded()
	{
	}

	/// <summary>
	/// New pages start visible and not archived, with a fixed status id. The matching status is
	/// then fetched with Single, which throws if zero or several rows match. Constructing an
	/// instance therefore needs LinqHelper.Context to be usable and to contain that status.
	/// </summary>
	private void OnCreated()
	{
	    Visible = true;
	    Archive = false;
	    StatusTypeId = Common.Consts.WephSiteStatusId;
	    StatusType = LinqHelper.Context.StatusTypes.Single(n => n.Id == StatusTypeId);
	}

	/// <summary>
	/// Second mapping of the key column as decimal. The setter casts to int, which drops any
	/// fraction (12.7 becomes 12) and throws OverflowException outside the int range.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
	public decimal CONTENT_ITEM_ID
	{
		get { return this.Id; }
		set { this.Id = (int) value; }
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
	public System.DateTime MODIFIED
	{
		get { return Modified; }
		set { Modified = value; }
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
	public System.DateTime CREATED
	{
		get { return Created; }
		set { Created = value; }
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ARCHIVE")]
    public decimal ARCHIVE
    {
        // Reads 1 for true and 0 for false. The setter treats only exactly 1 as true, so 2 or 0.5
        // sets Archive to false.
        get { return Archive ? 1 : 0; }
        set { Archive = value == 1; }
    }

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name = "VISIBLE")]
	public decimal VISIBLE
    {
        // Same conversion as ARCHIVE. Only a value of exactly 1 makes the page visible.
        get { return Visible ? 1 : 0; }
        set { Visible = value == 1; }
	}
}
