/*
 * Maps one database table row to an additional expense of a user's car, using LINQ to SQL
 * attributes, and serves it through the IUserExpense interface. Property setters and the three
 * association properties raise PropertyChanging and PropertyChanged so the data context can track
 * edits, and the association setters also keep the nullable key columns in step with the linked
 * objects. Static helpers run queries against the shared LinqHelper.Context to count, page, sort,
 * total and filter one car's expenses by category, date or mileage. The decimal-typed wrappers at
 * the end expose the same columns as decimal values.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_323_LIVE")]
public class AdditionalExpense : INotifyPropertyChanging, INotifyPropertyChanged, IUserExpense
{
	
	/// <summary>
	/// One shared instance with an empty property name is passed with every PropertyChanging event,
	/// so no new args object is built on each change.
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
	
	private System.Nullable<int> _Category;
	
	private System.Nullable<int> _UserCar;
	
	private System.Nullable<System.DateTime> _Date;
	
	private System.Nullable<int> _MileageKm;
	
	private System.Nullable<int> _TotalPriceRubl;
	
	private EntityRef<AdditionalExpenseCategory> _Category1;
	
	private EntityRef<UserCar> _UserCar1;
	
	private EntityRef<StatusType> _StatusType;

	public AdditionalExpense()
	{
		// The association holders are reset before OnCreated runs, because OnCreated writes into
		// _StatusType directly.
		this._Category1 = default(EntityRef<AdditionalExpenseCategory>);
		this._UserCar1 = default(EntityRef<UserCar>);
		this._StatusType = default(EntityRef<StatusType>);
		OnCreated();
	}
	
	/// <summary>
	/// The database generates this identity, and AutoSync.OnInsert copies the new value back into
	/// _Id after the row is inserted.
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
	/// The column is a decimal but is mapped to bool; the VISIBLE wrapper at the end of the class
	/// shows the 1/0 form.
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
	
	/// <summary>
	/// Same decimal-to-bool mapping as Visible.
	/// </summary>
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Категория]", Storage="_Category", DbType="Decimal(18,0)")]
	public System.Nullable<int> Category_ID
	{
		get
		{
			return this._Category;
		}
		set
		{
			if ((this._Category != value))
			{
			    this.SendPropertyChanging();
				this._Category = value;
			    this.SendPropertyChanged("Category_ID");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Машина пользователя]", Storage="_UserCar", DbType="Decimal(18,0)")]
	public System.Nullable<int> UserCar_ID
	{
		get
		{
			return this._UserCar;
		}
		set
		{
			if ((this._UserCar != value))
			{
			    this.SendPropertyChanging();
				this._UserCar = value;
			    this.SendPropertyChanged("UserCar_ID");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Дата]", Storage="_Date", DbType="DateTime")]
	public System.Nullable<System.DateTime> Date
	{
		get
		{
			return this._Date;
		}
		set
		{
			if ((this._Date != value))
			{
			    this.SendPropertyChanging();
				this._Date = value;
			    this.SendPropertyChanged("Date");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Пробег км]", Storage="_MileageKm", DbType="Decimal(38,0)")]
	public System.Nullable<int> MileageKm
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Сумма руб]", Storage="_TotalPriceRubl", DbType="Decimal(38,0)")]
	public System.Nullable<int> TotalPriceRubl
	{
		get
		{
			return this._TotalPriceRubl;
		}
		set
		{
			if ((this._TotalPriceRubl != value))
			{
			    this.SendPropertyChanging();
				this._TotalPriceRubl = value;
			    this.SendPropertyChanged("TotalPriceRubl");
			}
		}
	}

    /// <summary>
    /// /// Категория.
    /// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Category_AdditionalExpense", Storage="_Category1", ThisKey="Category_ID", OtherKey="Id", IsForeignKey=true)]
	public AdditionalExpenseCategory Category
	{
		get
		{
			return this._Category1.Entity;
		}
		set
		{
			// The previous category is read first so this expense can be taken out of that
			// category's collection before it joins the new one.
			AdditionalExpenseCategory previousValue = this._Category1.Entity;
			// Runs even when the value is unchanged if the reference was never loaded or assigned,
			// so a first assignment of null still writes the key and raises the events.
			if (((previousValue != value) 
						|| (this._Category1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					// The reference is cleared before the removal, so while the old collection
					// changes this entity no longer points at the old category.
					this._Category1.Entity = null;
					previousValue.AdditionalExpenses.Remove(this);
				}
				this._Category1.Entity = value;
				if ((value != null))
				{
					value.AdditionalExpenses.Add(this);
					// The foreign key is copied from the new category, keeping Category_ID and
					// Category in agreement; a null category clears the key.
					this._Category = value.Id;
				}
				else
				{
					this._Category = default(Nullable<int>);
				}
				this.SendPropertyChanged("Category");
			}
		}
	}
	
	/// <summary>
	/// /// Пользовательская машина.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCar_AdditionalExpense", Storage="_UserCar1", ThisKey="UserCar_ID", OtherKey="Id", IsForeignKey=true)]
	public UserCar UserCar
	{
		get
		{
			return this._UserCar1.Entity;
		}
		set
		{
			// Same two-way update as Category, here with the car's AdditionalExpenses collection
			// and the UserCar_ID key.
			UserCar previousValue = this._UserCar1.Entity;
			if (((previousValue != value) 
						|| (this._UserCar1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._UserCar1.Entity = null;
					previousValue.AdditionalExpenses.Remove(this);
				}
				this._UserCar1.Entity = value;
				if ((value != null))
				{
					value.AdditionalExpenses.Add(this);
					this._UserCar = value.Id;
				}
				else
				{
					this._UserCar = default(Nullable<int>);
				}
				this.SendPropertyChanged("UserCar");
			}
		}
	}
	
	/// <summary>
	/// /// Статус.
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
			// Only the reference is replaced and the events raised; StatusTypeId is not written
			// here.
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
	/// Raised before each field write, so a listening data context can record the old state first.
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
	/// Uses the same filter as GetItems, so the count gives the total number of rows behind its
	/// pages.
	/// </summary>
	public static int GetItemsCount(int userCarId)
	{
		return LinqHelper.Context.AdditionalExpenses.Where(t => t.UserCar.Id == userCarId).Count();
	}

	public static IQueryable<AdditionalExpense> GetItems(int userCarId, string sortName, int pageSize, int startIndex)
	{
		// The query is built but not yet run; sorting and paging below are added to it and run in
		// the database when the result is enumerated.
		IQueryable<AdditionalExpense> items = LinqHelper.Context.AdditionalExpenses.Where(t => t.UserCar.Id == userCarId);
		switch (sortName)
		{
			case "Name":
				items = items.OrderBy(item => item.Name);
				break;
			case "Name DESC":
				items = items.OrderByDescending(item => item.Name);
				break;
			case "Date":
				items = items.OrderBy(item => item.Date);
				break;
			case "Date DESC":
				items = items.OrderByDescending(item => item.Date);
				break;
			case "Price":
				items = items.OrderBy(item => item.TotalPriceRubl);
				break;
			case "Price DESC":
				items = items.OrderByDescending(item => item.TotalPriceRubl);
				break;
			case "MileageKm":
				items = items.OrderBy(item => item.MileageKm);
				break;
			case "MileageKm DESC":
				items = items.OrderByDescending(item => item.MileageKm);
				break;
			case "Category":
				items = items.OrderBy(item => item.Category.Name);
				break;
			case "Category DESC":
				items = items.OrderByDescending(item => item.Category.Name);
				break;
			// Any other sort name, including null or an empty string, falls back to newest date
			// first.
			default:
				items = items.OrderByDescending(item => item.Date);
				break;
		}

		// Paging comes after sorting; for example startIndex 20 and pageSize 10 return the 21st to
		// 30th rows in the chosen order.
		return items.Skip(startIndex).Take(pageSize);
	}

	public static decimal? GetAdditionalExpensesTotalCost(int userCarId)
	{
		// The sum is computed by the database over nullable ints; SQL SUM gives null when no rows
		// match, which comes back here as null.
		var result = LinqHelper.Context.AdditionalExpenses.Where(t => t.UserCar.Id == userCarId).Sum(t => t.TotalPriceRubl);
		return result != null ? Convert.ToDecimal(result) : (decimal?)null;
	}

	public static List<AdditionalExpense> GetAdditionalExpenses(int userCarId)
	{
		var result = LinqHelper.Context.AdditionalExpenses.Where(t => t.UserCar.Id == userCarId).ToList();
		return result;
	}

	public static AdditionalExpense GetAdditionalExpense(int expenseId)
	{
		// SingleOrDefault returns null when no row has this id and throws if more than one
		// matches.
		var expense = LinqHelper.Context.AdditionalExpenses.Where(t => t.Id == expenseId).SingleOrDefault();
		return expense;
	}

	public string ExpenseName
	{
		get { return Name; }
	}

	string IUserExpense.ExpenseCategory
	{
		// Throws NullReferenceException when the expense has no category.
		get { return Category.Name; }
	}

	public int ExpenseCategoryID
	{
		// Reading .Value on a null Category_ID throws InvalidOperationException; the same holds
		// for Date, MileageKm and TotalPriceRubl in the members below.
		get { return Category_ID.Value; }
	}

	DateTime IUserExpense.ExpenseDate
	{
		get { return Date.Value; }
	}

	public int ExpenseMileage
	{
		get { return MileageKm.Value; }
	}

	public int ExpenseMileageGroup
	{
		// Rounds the mileage up to the next multiple of 10000: 23456 gives 2 whole groups plus 1
		// for the remainder, so 30000; exactly 20000 stays 20000; 0 gives 0.
		get { return 10000*(MileageKm.Value/10000 + ((MileageKm.Value%10000 > 0)? 1 : 0)); }
	}

	public int ExpenseTotalPrice
	{
		get { return TotalPriceRubl.Value; }
	}

	public static List<IUserExpense> GetExpensesByUserCar(int userCarId)
	{
	    // Loads all of the car's expenses into memory, then casts each to the interface.
	    List<IUserExpense> result = GetAdditionalExpenses(userCarId).Select(t => (IUserExpense) t).ToList();
		return result;
	}

	/// <summary>
	/// The car's expenses in the given categories.
	/// </summary>
	public static List<IUserExpense> GetExpensesByCategories(int userCarId, int[] categoryIds)
	{
		// The id array is turned into an IN list in the SQL query; Category_ID.Value is translated
		// to the column itself, so rows are read from the database without calling .Value on them.
		var result = LinqHelper.Context.AdditionalExpenses.Where(t => t.UserCar.Id == userCarId && categoryIds.Contains(t.Category_ID.Value)).ToList<IUserExpense>();
		return result;
	}

	/// <summary>
	/// The car's expenses dated from startDate to endDate inclusive.
	/// </summary>
	public static List<IUserExpense> GetExpensesByPeriod(int userCarId, DateTime startDate, DateTime endDate)
	{
		// Both ends are inclusive; rows with a null Date fail both comparisons in SQL and are left
		// out.
		var result = LinqHelper.Context.AdditionalExpenses.Where(t => t.UserCar.Id == userCarId && t.Date >= startDate && t.Date <= endDate).ToList<IUserExpense>();
		return result;
	}

	/// <summary>
	/// The car's expenses with a mileage from start to end inclusive.
	/// </summary>
	public static List<IUserExpense> GetExpensesByMileage(int userCarId, int start, int end)
	{
		// Both ends are inclusive; rows with a null MileageKm are left out.
		var result = LinqHelper.Context.AdditionalExpenses.Where(t => t.UserCar.Id == userCarId && t.MileageKm >= start && t.MileageKm <= end).ToList<IUserExpense>();
		return result;
	}

	private void OnLoaded()
	{
	}

	/// <summary>
	/// Fills defaults for each new instance, writing the fields directly so no change events are
	/// raised.
	/// </summary>
	private void OnCreated()
	{
		_Visible = true;
		_Archive = false;
		_StatusTypeId = Common.Consts.WephSiteStatusId;
		// Runs a database query every time an instance is constructed; Single throws if no status
		// type, or more than one, has this id.
		_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
	}

	/// <summary>
	/// A decimal view of Id for the CONTENT_ITEM_ID column; the set casts to int, so a fractional
	/// part is dropped and a value outside the int range throws OverflowException.
	/// </summary>
	[Column(Name = "CONTENT_ITEM_ID")]
	public decimal CONTENT_ITEM_ID
	{
		get { return this.Id; }
		set { this.Id = (int)value; }
	}

	/// <summary>
	/// Passes straight through to Modified, so its change events are raised as well.
	/// </summary>
	[Column(Name = "MODIFIED")]
	public DateTime MODIFIED
	{
		get { return this.Modified; }
		set { this.Modified = value; }
	}

	/// <summary>
	/// Passes straight through to Created.
	/// </summary>
	[Column(Name = "CREATED")]
	public DateTime CREATED
	{
		get { return this.Created; }
		set { this.Created = value; }
	}

	/// <summary>
	/// Gives 1 or 0 for the bool; on set only exactly 1 means true, so 2 or 0.5 become false.
	/// </summary>
	[Column(Name = "ARCHIVE")]
	public decimal ARCHIVE
	{
		get { return this.Archive ? 1 : 0; }
		set { this.Archive = value == 1; }
	}

	/// <summary>
	/// Same 1/0 conversion as ARCHIVE, applied to Visible.
	/// </summary>
	[Column(Name = "VISIBLE")]
	public decimal VISIBLE
	{
		get { return this.Visible ? 1 : 0; }
		set { this.Visible = value == 1; }
	}
}
