using System;
using System.ComponentModel;
using System.Data.Linq;
using DataLayer;

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_11")]
public class UserToBrand : INotifyPropertyChanging, INotifyPropertyChanged
{

	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

	private int _ITEM_ID;

	private int _LINKED_ITEM_ID;

	private EntityRef<Member> _Member1;

	private EntityRef<CarBrand> _CarBrand1;

	public UserToBrand()
	{
		this._Member1 = default(EntityRef<Member>);
		this._CarBrand1 = default(EntityRef<CarBrand>);
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int Member_ID
	{
		get
		{
			return this._ITEM_ID;
		}
		set
		{
			if ((this._ITEM_ID != value))
			{
				this.SendPropertyChanging();
				this._ITEM_ID = value;
				this.SendPropertyChanged("Member_ID");
			}
		}
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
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
				this.SendPropertyChanging();
				this._LINKED_ITEM_ID = value;
				this.SendPropertyChanged("CarBrand_ID");
			}
		}
	}

	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Member_11", Storage="_Member1", ThisKey="Member_ID", OtherKey="Id", IsForeignKey=true)]
	public Member Member
	{
		get
		{
			return this._Member1.Entity;
		}
		set
		{
			Member previousValue = this._Member1.Entity;
			if (((previousValue != value) 
						|| (this._Member1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._Member1.Entity = null;
					previousValue.UserToBrands.Remove(this);
				}
				this._Member1.Entity = value;
				if ((value != null))
				{
					value.UserToBrands.Add(this);
					this._ITEM_ID = value.Id;
				}
				else
				{
					this._ITEM_ID = default(int);
				}
				this.SendPropertyChanged("Member");
			}
		}
	}

	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarBrand_11", Storage="_CarBrand1", ThisKey="CarBrand_ID", OtherKey="Id", IsForeignKey=true)]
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
					previousValue.UserToBrands.Remove(this);
				}
				this._CarBrand1.Entity = value;
				if ((value != null))
				{
					value.UserToBrands.Add(this);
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

	public decimal ITEM_ID { get { return this._ITEM_ID; } }
	public decimal LINKED_ITEM_ID { get { return this._LINKED_ITEM_ID; } }
	  private string _removingInstruction;
	  public string RemovingInstruction { get{
		if(String.IsNullOrEmpty(_removingInstruction)) SaveRemovingInstruction();
		return _removingInstruction;
	  }}
	  	  public void SaveRemovingInstruction() {
	    _removingInstruction = String.Format(@"EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 11, this.ITEM_ID, this.LINKED_ITEM_ID);
	  	  }
}
