/*
 * Maps four two-column link tables for LINQ to SQL, each row pairing one item with another through
 * a composite key of two integer columns. Each class keeps its two key fields in step with two
 * EntityRef associations: assigning an associated entity detaches the row from the old entity's
 * collection, attaches it to the new one and copies that entity's Id into the key field. Change
 * notifications are raised through INotifyPropertyChanging before each real change and
 * INotifyPropertyChanged after it. Each class can also build and cache an sp_executesql delete
 * against item_to_item that removes the pair in either direction, under the link number that also
 * appears in its table name.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DataLayer;


[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_15")]
public partial class CompanyToAutoServiceBrand : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// One shared args instance with an empty property name is reused for every PropertyChanging
	/// raised by any instance, so subscribers learn that something is about to change but not which
	/// property.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	/// <summary>
	/// Backing field for the first half of the composite key; both Company_ID and the Company
	/// association setter write it, and ITEM_ID reads it.
	/// </summary>
	private int _ITEM_ID;
	
	/// <summary>
	/// Backing field for the second half of the composite key, written by CarBrand_ID and by the
	/// CarBrand association setter.
	/// </summary>
	private int _LINKED_ITEM_ID;
	
	/// <summary>
	/// Holds the associated Company; while nothing has been loaded or assigned,
	/// HasLoadedOrAssignedValue stays false, which the Company setter checks.
	/// </summary>
	private EntityRef<Company> _Company1;
	
	private EntityRef<CarBrand> _CarBrand1;
	
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial method declarations; any without an implementing part elsewhere are removed by the
    /// compiler together with their calls.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnCompany_IDChanging(int value);
    partial void OnCompany_IDChanged();
    partial void OnLINKED_ITEM_IDChanging(int value);
    partial void OnLINKED_ITEM_IDChanged();
    #endregion
	
	/// <summary>
	/// Both references start as default EntityRef values with nothing loaded or assigned, so the
	/// first assignment to Company or CarBrand always runs the full setter body, even when the
	/// value is null.
	/// </summary>
	public CompanyToAutoServiceBrand()
	{
		this._Company1 = default(EntityRef<Company>);
		this._CarBrand1 = default(EntityRef<CarBrand>);
		OnCreated();
	}
	
	/// <summary>
	/// First column of the two-column primary key; the column type is Decimal(18,0) in the database
	/// but is held as int here.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ITEM_ID", Name="ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int Company_ID
	{
		get
		{
			return this._ITEM_ID;
		}
		set
		{
			// Hooks and notifications run only on a real change; setting the same value again does
			// nothing.
			if ((this._ITEM_ID != value))
			{
				// Order is hook, changing event, store, changed event, hook, so the changing
				// listeners still see the old value.
				this.OnCompany_IDChanging(value);
				this.SendPropertyChanging();
				this._ITEM_ID = value;
				this.SendPropertyChanged("Company_ID");
				this.OnCompany_IDChanged();
			}
		}
	}
	
	/// <summary>
	/// Second column of the primary key; its hooks keep the LINKED_ITEM_ID names while the property
	/// and its notification use CarBrand_ID.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LINKED_ITEM_ID", Name="LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int CarBrand_ID
	{
		get
		{
			return this._LINKED_ITEM_ID;
		}
		set
		{
			if ((this._LINKED_ITEM_ID != value))
			{
				this.OnLINKED_ITEM_IDChanging(value);
				this.SendPropertyChanging();
				this._LINKED_ITEM_ID = value;
				this.SendPropertyChanged("CarBrand_ID");
				this.OnLINKED_ITEM_IDChanged();
			}
		}
	}
	
	/// <summary>
	/// Foreign-key association on Company_ID; the setter keeps both sides of the relationship and
	/// the key field consistent.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_15", Storage="_Company1", ThisKey="Company_ID", OtherKey="Id", IsForeignKey=true)]
	public Company Company
	{
		get
		{
			return this._Company1.Entity;
		}
		set
		{
			Company previousValue = this._Company1.Entity;
			// Runs when the entity differs or when nothing was ever loaded or assigned, so an
			// initial null still counts as an assignment.
			if (((previousValue != value) 
						|| (this._Company1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					// The reference is cleared before Remove, so a call back into this setter
					// during Remove finds the previous value null and the reference assigned,
					// makes the condition false and returns without repeating the work.
					this._Company1.Entity = null;
					previousValue.CompanyToAutoServiceBrands.Remove(this);
				}
				// The new entity is stored before Add for the same reason: a call back into the
				// setter during Add sees an equal value and does nothing.
				this._Company1.Entity = value;
				if ((value != null))
				{
					value.CompanyToAutoServiceBrands.Add(this);
					// The key field is written directly, skipping the Company_ID setter, so
					// neither its hooks nor a Company_ID notification fire; only Company is
					// announced. Assigning a Company whose Id is 42 sets the key to 42.
					this._ITEM_ID = value.Id;
				}
				else
				{
					// Detaching with null resets the key to 0 rather than keeping the old
					// company's Id.
					this._ITEM_ID = default(int);
				}
				this.SendPropertyChanged("Company");
			}
		}
	}
	
	/// <summary>
	/// Same pattern as Company, but it updates the second key field and the collection named
	/// CompanyToAutoServiceBrands on the brand side.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarBrand_15", Storage="_CarBrand1", ThisKey="CarBrand_ID", OtherKey="Id", IsForeignKey=true)]
	public CarBrand CarBrand
	{
		get
		{
			return this._CarBrand1.Entity;
		}
		set
		{
			CarBrand previousValue = this._CarBrand1.Entity;
			if (((previousValue != value) 
						|| (this._CarBrand1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._CarBrand1.Entity = null;
					previousValue.CompanyToAutoServiceBrands.Remove(this);
				}
				this._CarBrand1.Entity = value;
				if ((value != null))
				{
					value.CompanyToAutoServiceBrands.Add(this);
					this._LINKED_ITEM_ID = value.Id;
				}
				else
				{
					this._LINKED_ITEM_ID = default(int);
				}
				this.SendPropertyChanged("CarBrand");
			}
		}
	}
	
	public event PropertyChangingEventHandler PropertyChanging;
	
	public event PropertyChangedEventHandler PropertyChanged;
	
	/// <summary>
	/// The changing event is raised only when there are subscribers, always with the shared
	/// empty-name args.
	/// </summary>
	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	/// <summary>
	/// A new args object carries the property name for each changed notification, unlike the
	/// changing event.
	/// </summary>
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}

    /// <summary>
    /// Read-only decimal view of the first key, widened from the int field; SaveRemovingInstruction
    /// formats this value.
    /// </summary>
    public decimal ITEM_ID
    {
        get
        {
            return _ITEM_ID;
        }
    }

    public decimal LINKED_ITEM_ID
    {
        get
        {
            return _LINKED_ITEM_ID;
        }
    }

    /// <summary>
    /// Cached delete command; it stays null until RemovingInstruction or SaveRemovingInstruction
    /// builds it.
    /// </summary>
    private string _removingInstruction;

    /// <summary>
    /// Builds the command on first read and returns the cached text afterwards, so later key
    /// changes are not reflected unless SaveRemovingInstruction is called again.
    /// </summary>
    public string RemovingInstruction
    {
        get
        {
            // Null and empty both count as not yet built, so an empty string would be rebuilt on
            // the next read.
            if (string.IsNullOrEmpty(_removingInstruction))
                SaveRemovingInstruction();
            return _removingInstruction;
        }
    }

    /// <summary>
    /// Captures the current key pair into the cached command; call it after the keys are final to
    /// refresh the text.
    /// </summary>
    public void SaveRemovingInstruction()
    {            
        // The link number is fixed at 15, matching this table's suffix. With keys 5 and 9 the tail
        // reads "@linkId = 15, @itemId = 5, @linkedItemId = 9", and the WHERE clause matches the
        // pair stored as left 5, right 9 or as left 9, right 5.
        _removingInstruction = string.Format(
           "EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 15, ITEM_ID, LINKED_ITEM_ID);
    }
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_16")]
public partial class CompanyAutoPartsBrand : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _ITEM_ID;
	
	private int _LINKED_ITEM_ID;
	
	private EntityRef<Company> _Company1;
	
	private EntityRef<CarBrand> _CarBrand1;
	
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnCompany_IDChanging(int value);
    partial void OnCompany_IDChanged();
    partial void OnLINKED_ITEM_IDChanging(int value);
    partial void OnLINKED_ITEM_IDChanged();
    #endregion
	
	/// <summary>
	/// Starts with both associations unassigned, as the other link classes do.
	/// </summary>
	public CompanyAutoPartsBrand()
	{
		this._Company1 = default(EntityRef<Company>);
		this._CarBrand1 = default(EntityRef<CarBrand>);
		OnCreated();
	}
	
	/// <summary>
	/// Composite key for the LINK_16 table: company in the first column, car brand in the second,
	/// both held as int.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ITEM_ID", Name="ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int Company_ID
	{
		get
		{
			return this._ITEM_ID;
		}
		set
		{
			if ((this._ITEM_ID != value))
			{
				this.OnCompany_IDChanging(value);
				this.SendPropertyChanging();
				this._ITEM_ID = value;
				this.SendPropertyChanged("Company_ID");
				this.OnCompany_IDChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LINKED_ITEM_ID", Name="LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int CarBrand_ID
	{
		get
		{
			return this._LINKED_ITEM_ID;
		}
		set
		{
			if ((this._LINKED_ITEM_ID != value))
			{
				this.OnLINKED_ITEM_IDChanging(value);
				this.SendPropertyChanging();
				this._LINKED_ITEM_ID = value;
				this.SendPropertyChanged("CarBrand_ID");
				this.OnLINKED_ITEM_IDChanged();
			}
		}
	}
	
	/// <summary>
	/// Same detach, attach and key-copy sequence as the other associations, but it uses the
	/// CompanyAutoPartsBrands collection on Company.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_16", Storage="_Company1", ThisKey="Company_ID", OtherKey="Id", IsForeignKey=true)]
	public Company Company
	{
		get
		{
			return this._Company1.Entity;
		}
		set
		{
			Company previousValue = this._Company1.Entity;
			if (((previousValue != value) 
						|| (this._Company1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._Company1.Entity = null;
					// The row leaves the previous company's CompanyAutoPartsBrands before it joins
					// the new one.
					previousValue.CompanyAutoPartsBrands.Remove(this);
				}
				this._Company1.Entity = value;
				if ((value != null))
				{
					// Joins the new company's collection, then copies its Id into the first key
					// field without raising Company_ID notifications.
					value.CompanyAutoPartsBrands.Add(this);
					this._ITEM_ID = value.Id;
				}
				else
				{
					this._ITEM_ID = default(int);
				}
				this.SendPropertyChanged("Company");
			}
		}
	}
	
	/// <summary>
	/// Like Company, this side updates the collection named CompanyAutoPartsBrands, here on the
	/// CarBrand entity.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarBrand_16", Storage="_CarBrand1", ThisKey="CarBrand_ID", OtherKey="Id", IsForeignKey=true)]
	public CarBrand CarBrand
	{
		get
		{
			return this._CarBrand1.Entity;
		}
		set
		{
			CarBrand previousValue = this._CarBrand1.Entity;
			if (((previousValue != value) 
						|| (this._CarBrand1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._CarBrand1.Entity = null;
					previousValue.CompanyAutoPartsBrands.Remove(this);
				}
				this._CarBrand1.Entity = value;
				if ((value != null))
				{
					// Attaching a brand with Id 7 adds this row to that brand's collection and
					// sets the second key to 7; assigning null would set it to 0.
					value.CompanyAutoPartsBrands.Add(this);
					this._LINKED_ITEM_ID = value.Id;
				}
				else
				{
					this._LINKED_ITEM_ID = default(int);
				}
				this.SendPropertyChanged("CarBrand");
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
    /// Decimal view of the first key used when the delete command is formatted.
    /// </summary>
    public decimal ITEM_ID
    {
        get
        {
            return _ITEM_ID;
        }
    }

    public decimal LINKED_ITEM_ID
    {
        get
        {
            return _LINKED_ITEM_ID;
        }
    }

    private string _removingInstruction;

    /// <summary>
    /// Returns the cached command and builds it only when the cache is null or empty.
    /// </summary>
    public string RemovingInstruction
    {
        get
        {
            if (string.IsNullOrEmpty(_removingInstruction))
                SaveRemovingInstruction();
            return _removingInstruction;
        }
    }

    public void SaveRemovingInstruction()
    {            
        // Uses link number 16, matching LINK_16; as in the other classes, the pair is deleted
        // whichever of the two item columns holds which id.
        _removingInstruction = string.Format(
           "EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 16, ITEM_ID, LINKED_ITEM_ID);
    }
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_17")]
public partial class ActionToCity : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// Shared empty-name changing args, as in the other link classes.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _ITEM_ID;
	
	private int _LINKED_ITEM_ID;
	
	/// <summary>
	/// Reference to the Action entity; when Action is assigned, its Id becomes the first key.
	/// </summary>
	private EntityRef<Action> _Action1;
	
	private EntityRef<City> _City1;
	
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnAction_IDChanging(int value);
    partial void OnAction_IDChanged();
    partial void OnLINKED_ITEM_IDChanging(int value);
    partial void OnLINKED_ITEM_IDChanged();
    #endregion
	
	/// <summary>
	/// Leaves both references unassigned, so a first assignment of null still clears the key and
	/// notifies.
	/// </summary>
	public ActionToCity()
	{
		this._Action1 = default(EntityRef<Action>);
		this._City1 = default(EntityRef<City>);
		OnCreated();
	}
	
	/// <summary>
	/// First primary key column for LINK_17, exposed as Action_ID and raising change notifications
	/// under that name.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ITEM_ID", Name="ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int Action_ID
	{
		get
		{
			return this._ITEM_ID;
		}
		set
		{
			if ((this._ITEM_ID != value))
			{
				this.OnAction_IDChanging(value);
				this.SendPropertyChanging();
				this._ITEM_ID = value;
				this.SendPropertyChanged("Action_ID");
				this.OnAction_IDChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LINKED_ITEM_ID", Name="LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int City_ID
	{
		get
		{
			return this._LINKED_ITEM_ID;
		}
		set
		{
			if ((this._LINKED_ITEM_ID != value))
			{
				this.OnLINKED_ITEM_IDChanging(value);
				this.SendPropertyChanging();
				this._LINKED_ITEM_ID = value;
				this.SendPropertyChanged("City_ID");
				this.OnLINKED_ITEM_IDChanged();
			}
		}
	}
	
	/// <summary>
	/// Foreign-key association from Action_ID to the Action's Id; switching actions moves the row
	/// between the two actions' ActionsToCities collections.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Action_17", Storage="_Action1", ThisKey="Action_ID", OtherKey="Id", IsForeignKey=true)]
	public Action Action
	{
		get
		{
			return this._Action1.Entity;
		}
		set
		{
			Action previousValue = this._Action1.Entity;
			if (((previousValue != value) 
						|| (this._Action1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._Action1.Entity = null;
					// Removal from the old action's collection happens only when an action was
					// actually attached.
					previousValue.ActionsToCities.Remove(this);
				}
				this._Action1.Entity = value;
				if ((value != null))
				{
					value.ActionsToCities.Add(this);
					this._ITEM_ID = value.Id;
				}
				else
				{
					this._ITEM_ID = default(int);
				}
				this.SendPropertyChanged("Action");
			}
		}
	}
	
	/// <summary>
	/// Keeps City_ID in step with the assigned City and the row in that city's ActionsToCities
	/// collection.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="City_17", Storage="_City1", ThisKey="City_ID", OtherKey="Id", IsForeignKey=true)]
	public City City
	{
		get
		{
			return this._City1.Entity;
		}
		set
		{
			City previousValue = this._City1.Entity;
			if (((previousValue != value) 
						|| (this._City1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._City1.Entity = null;
					previousValue.ActionsToCities.Remove(this);
				}
				this._City1.Entity = value;
				if ((value != null))
				{
					// Adds the row to the new city's collection, then copies the city's Id into
					// the second key field without going through the City_ID setter.
					value.ActionsToCities.Add(this);
					this._LINKED_ITEM_ID = value.Id;
				}
				else
				{
					// Clearing the city resets the second key to 0.
					this._LINKED_ITEM_ID = default(int);
				}
				this.SendPropertyChanged("City");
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
    /// Decimal view of Action_ID used by the delete command.
    /// </summary>
    public decimal ITEM_ID
    {
        get
        {
            return _ITEM_ID;
        }
    }

    public decimal LINKED_ITEM_ID
    {
        get
        {
            return _LINKED_ITEM_ID;
        }
    }

    private string _removingInstruction;

    /// <summary>
    /// Built lazily, so the command reflects the keys present at the first read or at the last
    /// SaveRemovingInstruction call.
    /// </summary>
    public string RemovingInstruction
    {
        get
        {
            if (string.IsNullOrEmpty(_removingInstruction))
                SaveRemovingInstruction();
            return _removingInstruction;
        }
    }

    public void SaveRemovingInstruction()
    {            
        // Uses link number 17 with the action and city ids as the two parameters.
        _removingInstruction = string.Format(
           "EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 17, ITEM_ID, LINKED_ITEM_ID);
    }
}

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_18")]
public partial class ActionToBrand : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// One static instance for every PropertyChanging raised by ActionToBrand objects.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _ITEM_ID;
	
	private int _LINKED_ITEM_ID;
	
	private EntityRef<Action> _Action1;
	
	private EntityRef<CarBrand> _CarBrand1;
	
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnAction_IDChanging(int value);
    partial void OnAction_IDChanged();
    partial void OnLINKED_ITEM_IDChanging(int value);
    partial void OnLINKED_ITEM_IDChanged();
    #endregion
	
	/// <summary>
	/// Both EntityRef fields start unassigned before the OnCreated hook runs.
	/// </summary>
	public ActionToBrand()
	{
		this._Action1 = default(EntityRef<Action>);
		this._CarBrand1 = default(EntityRef<CarBrand>);
		OnCreated();
	}
	
	/// <summary>
	/// First key column for LINK_18; the column is decimal in the database and int in memory.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ITEM_ID", Name="ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int Action_ID
	{
		get
		{
			return this._ITEM_ID;
		}
		set
		{
			if ((this._ITEM_ID != value))
			{
				this.OnAction_IDChanging(value);
				this.SendPropertyChanging();
				this._ITEM_ID = value;
				this.SendPropertyChanged("Action_ID");
				this.OnAction_IDChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LINKED_ITEM_ID", Name="LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int CarBrand_ID
	{
		get
		{
			return this._LINKED_ITEM_ID;
		}
		set
		{
			if ((this._LINKED_ITEM_ID != value))
			{
				this.OnLINKED_ITEM_IDChanging(value);
				this.SendPropertyChanging();
				this._LINKED_ITEM_ID = value;
				this.SendPropertyChanged("CarBrand_ID");
				this.OnLINKED_ITEM_IDChanged();
			}
		}
	}
	
	/// <summary>
	/// Keeps Action_ID in step with the assigned Action and the row in that action's
	/// ActionsToBrands collection.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Action_18", Storage="_Action1", ThisKey="Action_ID", OtherKey="Id", IsForeignKey=true)]
	public Action Action
	{
		get
		{
			return this._Action1.Entity;
		}
		set
		{
			Action previousValue = this._Action1.Entity;
			if (((previousValue != value) 
						|| (this._Action1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._Action1.Entity = null;
					previousValue.ActionsToBrands.Remove(this);
				}
				// Stored before Add, so a call back into this setter during Add finds an equal
				// value and returns.
				this._Action1.Entity = value;
				if ((value != null))
				{
					value.ActionsToBrands.Add(this);
					this._ITEM_ID = value.Id;
				}
				else
				{
					this._ITEM_ID = default(int);
				}
				this.SendPropertyChanged("Action");
			}
		}
	}
	
	/// <summary>
	/// Association to CarBrand through CarBrand_ID; the brand side is tracked in its
	/// ActionsToBrands collection.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarBrand_18", Storage="_CarBrand1", ThisKey="CarBrand_ID", OtherKey="Id", IsForeignKey=true)]
	public CarBrand CarBrand
	{
		get
		{
			return this._CarBrand1.Entity;
		}
		set
		{
			CarBrand previousValue = this._CarBrand1.Entity;
			if (((previousValue != value) 
						|| (this._CarBrand1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._CarBrand1.Entity = null;
					previousValue.ActionsToBrands.Remove(this);
				}
				this._CarBrand1.Entity = value;
				if ((value != null))
				{
					// Joins the brand's collection and takes the brand's Id as the second key; the
					// CarBrand_ID hooks are not called.
					value.ActionsToBrands.Add(this);
					this._LINKED_ITEM_ID = value.Id;
				}
				else
				{
					this._LINKED_ITEM_ID = default(int);
				}
				this.SendPropertyChanged("CarBrand");
			}
		}
	}
	
	public event PropertyChangingEventHandler PropertyChanging;
	
	public event PropertyChangedEventHandler PropertyChanged;
	
	/// <summary>
	/// The changing event always goes out before any field is written in the setters above.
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
    /// Decimal view of the first key, formatted into the delete command.
    /// </summary>
    public decimal ITEM_ID
    {
        get
        {
            return _ITEM_ID;
        }
    }

    public decimal LINKED_ITEM_ID
    {
        get
        {
            return _LINKED_ITEM_ID;
        }
    }

    private string _removingInstruction;

    /// <summary>
    /// Returns the cached delete text, building it on first use.
    /// </summary>
    public string RemovingInstruction
    {
        get
        {
            if (string.IsNullOrEmpty(_removingInstruction))
                SaveRemovingInstruction();
            return _removingInstruction;
        }
    }

    public void SaveRemovingInstruction()
    {            
        // Uses link number 18, matching LINK_18; the ids are placed in the parameter assignments
        // in the order action, then brand.
        _removingInstruction = string.Format(
           "EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 18, ITEM_ID, LINKED_ITEM_ID);
    }
}
