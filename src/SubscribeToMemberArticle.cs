/*
 * Maps one row of the dbo.LINK_62 link table for LINQ to SQL. Subscription ID sits in ITEM_ID and
 * Member ID in LINKED_ITEM_ID, forming a two-column primary key. The Subscription reference
 * updates ITEM_ID and adds or removes this object in the subscription's SubscribeToMemberArticles
 * collection, while the Member reference updates only LINKED_ITEM_ID and itself. The plain ID
 * setters change keys and run their partial hooks but leave the references alone.
 * RemovingInstruction holds a cached sp_executesql delete for link id 62 made from the current
 * keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using DataLayer;

[Table(Name="dbo.LINK_62")]
public partial class SubscribeToMemberArticle : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// A single empty-name args instance reused for every PropertyChanging event.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _ITEM_ID;
	
	private int _LINKED_ITEM_ID;
	
	private EntityRef<Subscription> _Subscription1;
	
	private EntityRef<Member> _Member1;
	
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnCreated();
	partial void OnSubscription_IDChanging(int value);
	partial void OnSubscription_IDChanged();
	partial void OnMember_IDChanging(int value);
	partial void OnMember_IDChanged();
	#endregion
	
	public SubscribeToMemberArticle()
	{
		this._Subscription1 = default(EntityRef<Subscription>);
		this._Member1 = default(EntityRef<Member>);
		OnCreated();
	}
	
	/// <summary>
	/// The int here maps a Decimal(18,0) key column; the ITEM_ID accessor below widens it to
	/// decimal.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int Subscription_ID
	{
		get
		{
			return this._ITEM_ID;
		}
		set
		{
			if ((this._ITEM_ID != value))
			{
				this.OnSubscription_IDChanging(value);
				this.SendPropertyChanging();
				this._ITEM_ID = value;
				this.SendPropertyChanged("Subscription_ID");
				this.OnSubscription_IDChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int Member_ID
	{
		get
		{
			return this._LINKED_ITEM_ID;
		}
		set
		{
			// A repeat of the current value returns early, and OnMember_IDChanging sees the new
			// value before the field changes.
			if ((this._LINKED_ITEM_ID != value))
			{
				this.OnMember_IDChanging(value);
				this.SendPropertyChanging();
				this._LINKED_ITEM_ID = value;
				this.SendPropertyChanged("Member_ID");
				this.OnMember_IDChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Subscription_62", Storage="_Subscription1", ThisKey="Subscription_ID", OtherKey="Id", IsForeignKey=true)]
	public Subscription Subscription
	{
		get
		{
			return this._Subscription1.Entity;
		}
		set
		{
			Subscription previousValue = this._Subscription1.Entity;
			// A never-assigned reference also passes this test, so an initial assignment always
			// takes effect.
			if (((previousValue != value) 
						|| (this._Subscription1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._Subscription1.Entity = null;
					previousValue.SubscribeToMemberArticles.Remove(this);
				}
				this._Subscription1.Entity = value;
				if ((value != null))
				{
					value.SubscribeToMemberArticles.Add(this);
					// The key is copied straight into the field, bypassing the Subscription_ID
					// setter, so only the Subscription change event is raised.
					this._ITEM_ID = value.Id;
				}
				else
				{
					this._ITEM_ID = default(int);
				}
				this.SendPropertyChanged("Subscription");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Member_62", Storage="_Member1", ThisKey="Member_ID", OtherKey="Id", IsForeignKey=true)]
	public Member Member
	{
		get
		{
			return this._Member1.Entity;
		}
		set
		{
			// Member_ID follows the reference; the member's side of the relation is left as it is.
			if ((this._Member1.Entity != value))
			{
				this.SendPropertyChanging();
				this._Member1.Entity = value;
				// For example, a member with Id 9 gives LINKED_ITEM_ID 9, and null gives 0.
				this._LINKED_ITEM_ID = value != null ? value.Id : 0;
				this.SendPropertyChanged("Member");
			}
		}
	}

    /// <summary>
    /// These decimal getters feed the key values into the removal string.
    /// </summary>
    public decimal ITEM_ID
    {
        get { return _ITEM_ID; }
    }

    public decimal LINKED_ITEM_ID
    {
        get { return _LINKED_ITEM_ID; }
    }

    private string _removingInstruction;
    public string RemovingInstruction
    {
        get
        {
            // The string is built lazily on the first read and then reused as it stands, even if
            // the keys move later.
            if (string.IsNullOrEmpty(_removingInstruction)) SaveRemovingInstruction();

            return _removingInstruction;
        }
    }

    public void SaveRemovingInstruction()
    {
        // For ITEM_ID 4 and LINKED_ITEM_ID 9 the tail reads @linkId = 62, @itemId = 4,
        // @linkedItemId = 9, and the delete removes the pair in either l_item_id/r_item_id order.
        _removingInstruction =
            string.Format(
                "EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}",
                62, ITEM_ID, LINKED_ITEM_ID);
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
		// Each call allocates fresh args carrying the property's name.
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
