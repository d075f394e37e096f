using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_322_LIVE")]
public class AdditionalExpenseCategory : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _Id;
	
	private int _StatusTypeId;
	
	private bool _Visible;
	
	private bool _Archive;
	
	private System.DateTime _Created;

	private System.DateTime _Modified;
	
	private int _LastModifiedBy;

	private string _Name;
	
	private EntitySet<AdditionalExpense> _AdditionalExpenses;

	private EntityRef<StatusType> _StatusType;
	
	public AdditionalExpenseCategory()
	{
		this._AdditionalExpenses = new EntitySet<AdditionalExpense>(new Action<AdditionalExpense>(this.attach_AdditionalExpenses), new Action<AdditionalExpense>(this.detach_AdditionalExpenses));
		this._StatusType = default(EntityRef<StatusType>);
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Category_AdditionalExpense", Storage="_AdditionalExpenses", ThisKey="Id", OtherKey="Category_ID")]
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
	
	private void attach_AdditionalExpenses(AdditionalExpense entity)
	{
		this.SendPropertyChanging();
		entity.Category = this;
	}
	
	private void detach_AdditionalExpenses(AdditionalExpense entity)
	{
		this.SendPropertyChanging();
		entity.Category = null;
	}

    public static List<KeyValuePair<int, string>> AdditionalExpenseCategoryNames()
    {
        var list = new List<KeyValuePair<int, string>>();
        list = LinqHelper.Context.AdditionalExpenseCategories
            .Select(t => new KeyValuePair<int, string>(t.Id, t.Name))
            .ToList();
        return list;
    }

    private void OnLoaded()
    {

    }

    private void OnCreated()
    {
        Visible = true;
        Archive = false;
        StatusTypeId = Common.Consts.WephSiteStatusId;
        StatusType = LinqHelper.Context.StatusTypes
                                 .Single(n => n.Id == StatusTypeId);
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID
    {
        get
        {
            return (decimal)Id;
        }
        set
        {
            Id = (int)value;
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "MODIFIED")]
    public System.DateTime MODIFIED
    {
        get
        {
            return Modified;
        }
        set
        {
            Modified = value;
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CREATED")]
    public System.DateTime CREATED
    {
        get
        {
            return Created;
        }
        set
        {
            Created = value;
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ARCHIVE")]
    public decimal ARCHIVE
    {
        get
        {
            return (decimal)(Archive ? 1 : 0);
        }
        set
        {
            Archive = value == 1 ? true : false;
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "VISIBLE")]
    public decimal VISIBLE
    {
        get
        {
            return (decimal)(Visible ? 1 : 0);
        }
        set
        {
            Visible = value == 1 ? true : false;
        }
    }
}
