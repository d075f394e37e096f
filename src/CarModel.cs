/*
 * Maps one row of dbo.CONTENT_309_LIVE for LINQ to SQL. Scalar setters raise PropertyChanging and
 * PropertyChanged only on a real change, and the CarBrand setter keeps both ends of the brand
 * association and the CarBrand_ID key in step. UserCars, ServiceBookLinks and EngineToModels are
 * child sets whose attach and detach callbacks repoint each child at this model. Engines presents
 * the engine link rows as a list of Engine objects, adding or deleting link rows as engines are
 * added or removed. Construction queries LinqHelper.Context for the status row, so a data context
 * must be reachable.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using DataLayer;
using QPModel.Data;

/// <summary>
/// Car model (content 309) of a brand. Member cars and service book links point here through
/// [Модель]; engines are linked through EngineToModel (dbo.LINK_31). New instances start visible,
/// not archived and with status 119.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_309_LIVE")]
public class CarModel : INotifyPropertyChanging, INotifyPropertyChanged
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
	
	/// <summary>
	/// Raw foreign key of the brand; null means no brand.
	/// </summary>
	private System.Nullable<int> _CarBrand;
	
	private string _Description;
	
	private string _Image;
	
	/// <summary>
	/// Loaded brand entity behind CarBrand_ID; the CarBrand setter writes both.
	/// </summary>
	private EntityRef<CarBrand> _CarBrand1;
	
	private EntitySet<UserCar> _UserCars;
	
	private EntitySet<ServiceBookLink> _ServiceBookLinks;
	
	private EntitySet<EngineToModel> _EngineToModels;
	
	private EntityRef<StatusType> _StatusType;
	
	public CarModel()
	{
		this._CarBrand1 = default(EntityRef<CarBrand>);
		// Each child set gets callbacks that set or clear the child's back reference as items come
		// and go.
		this._UserCars = new EntitySet<UserCar>(new Action<UserCar>(this.attach_UserCars), new Action<UserCar>(this.detach_UserCars));
		this._ServiceBookLinks = new EntitySet<ServiceBookLink>(new Action<ServiceBookLink>(this.attach_ServiceBookLinks), new Action<ServiceBookLink>(this.detach_ServiceBookLinks));
		this._EngineToModels = new EntitySet<EngineToModel>(new Action<EngineToModel>(this.attach_EngineToModels), new Action<EngineToModel>(this.detach_EngineToModels));
		this._StatusType = default(EntityRef<StatusType>);
		// Must run last, because OnCreated sets _StatusType, which has just been reset here.
		OnCreated();
	}
	
	/// <summary>
	/// Generated by the database and copied back after the insert is submitted; 0 on a model not
	/// yet saved.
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
	
	/// <summary>
	/// Setting CarBrand_ID changes only the key; the loaded CarBrand entity is left as it is.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Марка]", Storage="_CarBrand", DbType="Decimal(18,0)")]
	public System.Nullable<int> CarBrand_ID
	{
		get
		{
			return this._CarBrand;
		}
		set
		{
			if ((this._CarBrand != value))
			{
				this.SendPropertyChanging();
				this._CarBrand = value;
				this.SendPropertyChanged("CarBrand_ID");
			}
		}
	}
	
	/// <summary>
	/// UpdateCheck.Never leaves this NText column out of optimistic-concurrency checks on update,
	/// since SQL cannot compare text columns with equality.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Описание]", Storage="_Description", DbType="NText", UpdateCheck=UpdateCheck.Never)]
	public string Description
	{
		get
		{
			return this._Description;
		}
		set
		{
			if ((this._Description != value))
			{
				this.SendPropertyChanging();
				this._Description = value;
				this.SendPropertyChanged("Description");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Изображение]", Storage="_Image", DbType="NVarChar(255)")]
	public string Image
	{
		get
		{
			return this._Image;
		}
		set
		{
			if ((this._Image != value))
			{
				this.SendPropertyChanging();
				this._Image = value;
				this.SendPropertyChanged("Image");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarBrand_CarModel", Storage="_CarBrand1", ThisKey="CarBrand_ID", OtherKey="Id", IsForeignKey=true)]
	public CarBrand CarBrand
	{
		get
		{
			return this._CarBrand1.Entity;
		}
		set
		{
			CarBrand previousValue = this._CarBrand1.Entity;
			// The setter also runs when the value is unchanged but the reference was never loaded
			// or assigned, so the first assignment always takes effect.
			if (((previousValue != value) 
						|| (this._CarBrand1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				// Detaches from the old brand: the reference is cleared first, then this model
				// leaves the old brand's CarModels.
				if ((previousValue != null))
				{
					this._CarBrand1.Entity = null;
					previousValue.CarModels.Remove(this);
				}
				this._CarBrand1.Entity = value;
				if ((value != null))
				{
					// Joins the new brand's CarModels and copies its Id into the key field. For
					// example, moving from brand 3 to brand 7 removes the model from 3's set, adds
					// it to 7's and sets CarBrand_ID to 7.
					value.CarModels.Add(this);
					this._CarBrand = value.Id;
				}
				else
				{
					// A null brand also clears the key, so CarBrand_ID becomes null.
					this._CarBrand = default(System.Nullable<int>);
				}
				this.SendPropertyChanged("CarBrand");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarModels_UserCar", Storage="_UserCars", ThisKey="Id", OtherKey="CarModels_ID")]
	public EntitySet<UserCar> UserCars
	{
		get
		{
			return this._UserCars;
		}
		set
		{
			this._UserCars.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarModel_ServiceBookLink", Storage="_ServiceBookLinks", ThisKey="Id", OtherKey="CarModel_ID")]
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarModel_31", Storage="_EngineToModels", ThisKey="Id", OtherKey="CarModel_ID")]
	public EntitySet<EngineToModel> EngineToModels
	{
		get
		{
			return this._EngineToModels;
		}
		set
		{
			this._EngineToModels.Assign(value);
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
			// Same shared empty-named args for every property.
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
	
	private void attach_UserCars(UserCar entity)
	{
		this.SendPropertyChanging();
		// Repoints the user car at this model when it enters UserCars.
		entity.CarModels = this;
	}
	
	private void detach_UserCars(UserCar entity)
	{
		this.SendPropertyChanging();
		// Clears the user car's model reference when it leaves the set.
		entity.CarModels = null;
	}
	
	private void attach_ServiceBookLinks(ServiceBookLink entity)
	{
		this.SendPropertyChanging();
		entity.CarModel = this;
	}
	
	private void detach_ServiceBookLinks(ServiceBookLink entity)
	{
		this.SendPropertyChanging();
		entity.CarModel = null;
	}
	
	private void attach_EngineToModels(EngineToModel entity)
	{
		this.SendPropertyChanging();
		// An engine link added to EngineToModels gets this model as its CarModel.
		entity.CarModel = this;
	}
	
	private void detach_EngineToModels(EngineToModel entity)
	{
		this.SendPropertyChanging();
		entity.CarModel = null;
	}
	
	/// <summary>
	/// Created lazily by the Engines getter; null until first read.
	/// </summary>
	private ListSelector<EngineToModel, Engine> _Engines = null;
	
	/// <summary>
	/// Engines linked to this model through EngineToModels (dbo.LINK_31); the mirror of
	/// Engine.CarModel. Built once per instance and reused on every later get.
	/// </summary>
	public ListSelector<EngineToModel, Engine> Engines
	{
		get
		{
			// The first argument maps each link row to its Engine; the next two handle adding and
			// removing an engine.
			if (_Engines == null)
				_Engines = EngineToModels.GetNewBindingList().AsListSelector<EngineToModel, Engine>(
					od => od.Engine,
					(ods, p) =>
					{
						// Adds the link only if this engine is not already linked.
						if (ods.Where(od => od.Engine_ID == p.Id).Count() == 0)
						{
							// Touching Modified marks the model itself as changed. For example,
							// adding an engine with Id 5 when no link has Engine_ID 5 stamps
							// Modified and appends one link.
							Modified = DateTime.Now;
							// The new link takes this model's current Id, which is still 0 if the
							// model has not been submitted yet.
							ods.Add(new EngineToModel { CarModel_ID = Id, Engine = p });
						}
					},
					(ods, p) =>
					{
						// Finds the link rows for the engine being removed; no match means nothing
						// happens.
						var od = ods.Where(od1 => od1.Engine_ID == p.Id);
						if (od.Count() > 0)
						{
							Modified = DateTime.Now;
							// Single throws if more than one link row names the same engine.
							var entity = od.Single();
							// DeleteOnSubmit only queues the deletion; the row leaves the database
							// at the next SubmitChanges.
							LinqHelper.Context.EngineToModels.DeleteOnSubmit(entity);
							entity.SaveRemovingInstruction();
							// Removed from the list after being queued, so the displayed engines
							// match the pending delete.
							ods.Remove(entity);
						}
					});
			return _Engines;
		}
	}
	
	private void OnCreated()
	{
		// Every construction, including one by LINQ to SQL when reading rows, runs the status
		// query below.
		_Visible = true;
		_Archive = false;
		// New items start with the fixed status id 119; Single throws unless exactly one status
		// row has it. Fields are set directly so no change events fire during construction.
		_StatusTypeId = Common.Consts.WephSiteStatusId;
		_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
	}
}
