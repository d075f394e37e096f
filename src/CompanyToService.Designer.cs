using System;
using System.ComponentModel;
using System.Data.Linq;
using DataLayer;

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_14")]
public class CompanyToService : INotifyPropertyChanging, INotifyPropertyChanged
{

	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

	private int _ITEM_ID;

	private int _LINKED_ITEM_ID;

	private EntityRef<Company> _Company1;

	private EntityRef<Service> _Service1;

	public CompanyToService()
	{
		this._Company1 = default(EntityRef<Company>);
		this._Service1 = default(EntityRef<Service>);
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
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
				this.SendPropertyChanging();
				this._ITEM_ID = value;
				this.SendPropertyChanged("Company_ID");
			}
		}
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int Service_ID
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
				this.SendPropertyChanged("Service_ID");
			}
		}
	}

	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_14", Storage="_Company1", ThisKey="Company_ID", OtherKey="Id", IsForeignKey=true)]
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
					previousValue.CompaniesToServices.Remove(this);
				}
				this._Company1.Entity = value;
				if ((value != null))
				{
					value.CompaniesToServices.Add(this);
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

	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Service_14", Storage="_Service1", ThisKey="Service_ID", OtherKey="Id", IsForeignKey=true)]
	public Service Service
	{
		get
		{
			return this._Service1.Entity;
		}
		set
		{
			Service previousValue = this._Service1.Entity;
			if (((previousValue != value) 
						|| (this._Service1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._Service1.Entity = null;
					previousValue.CompaniesToServices.Remove(this);
				}
				this._Service1.Entity = value;
				if ((value != null))
				{
					value.CompaniesToServices.Add(this);
					this._LINKED_ITEM_ID = value.Id;
				}
				else
				{
					this._LINKED_ITEM_ID = default(int);
				}
				this.SendPropertyChanged("Service");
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
	    _removingInstruction = String.Format(@"EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 14, this.ITEM_ID, this.LINKED_ITEM_ID);
	  	  }
}
