/*
 * Maps one row of the dbo.CONTENT_353 table to an object that LINQ to SQL can query, track and
 * save. Each column setter raises a changing event before it writes and a changed event after it
 * writes, so the data context can see edits. The MinLevel, GarageCars and StatusType associations
 * keep both sides of a link in step with the key fields. Construction fills in defaults and looks
 * up a StatusType through LinqHelper.Context, so a context must be reachable whenever an instance
 * is built. Decimal shadow properties and cached image paths are added at the end of the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Configuration;
using System.Data.Linq.SqlClient;
using Quantumart.QPublishing.Database;



	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_353")]
	public class ShopCar : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is used for every changing notification,
		/// so the changing event never says which property is about to change.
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
		
		private System.Nullable<int> _Cost;
		
		private System.Nullable<int> _MinLevel;
		
		private System.Nullable<int> _Category;
		
		private string _Image;
		
		private EntityRef<PddLevel> _MinLevel1;
		
		private EntitySet<GarageCar> _GarageCars;
		
		private EntityRef<StatusType> _StatusType;
		
		public ShopCar()
		{
			this._MinLevel1 = default(EntityRef<PddLevel>);
			// The attach and detach callbacks run whenever a GarageCar enters or leaves this set,
			// and they point that car's ShopCar back at this object or clear it.
			this._GarageCars = new EntitySet<GarageCar>(new Action<GarageCar>(this.attach_GarageCars), new Action<GarageCar>(this.detach_GarageCars));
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
				// The equality check means that assigning the current value raises no events, so
				// the context records no change.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Стоимость]", Storage="_Cost", DbType="Decimal(38,0)")]
		public System.Nullable<int> Cost
		{
			get
			{
				return this._Cost;
			}
			set
			{
				if ((this._Cost != value))
				{
					this.SendPropertyChanging();
					this._Cost = value;
					this.SendPropertyChanged("Cost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Минимальный уровень]", Storage="_MinLevel", DbType="Decimal(18,0)")]
		public System.Nullable<int> MinLevel_ID
		{
			get
			{
				return this._MinLevel;
			}
			set
			{
				if ((this._MinLevel != value))
				{
					this.SendPropertyChanging();
					this._MinLevel = value;
					this.SendPropertyChanged("MinLevel_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Категория]", Storage="_Category", DbType="Decimal(38,0)")]
		public System.Nullable<int> Category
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
					this.SendPropertyChanged("Category");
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
		
		/// <summary>
		/// MinLevel_ID holds the key for this link and _MinLevel1 holds the loaded PddLevel entity;
		/// the setter below keeps the two in agreement.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MinLevel_ShopCar", Storage="_MinLevel1", ThisKey="MinLevel_ID", OtherKey="Id", IsForeignKey=true)]
		public PddLevel MinLevel
		{
			get
			{
				return this._MinLevel1.Entity;
			}
			set
			{
				PddLevel previousValue = this._MinLevel1.Entity;
				// The HasLoadedOrAssignedValue test lets the setter run even when both sides are
				// null and the reference was never loaded, for example assigning null to a new
				// object.
				if (((previousValue != value) 
							|| (this._MinLevel1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old level's ShopCars collection must lose this car before the new
						// link is set, otherwise the car would be listed under two levels.
						this._MinLevel1.Entity = null;
						previousValue.ShopCars.Remove(this);
					}
					this._MinLevel1.Entity = value;
					if ((value != null))
					{
						value.ShopCars.Add(this);
						// The foreign key field is written directly, so setting MinLevel to a
						// level with Id 4 also makes MinLevel_ID 4, but no MinLevel_ID change
						// event is raised.
						this._MinLevel = value.Id;
					}
					else
					{
						this._MinLevel = default(Nullable<int>);
					}
					this.SendPropertyChanged("MinLevel");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShopCar_GarageCar", Storage="_GarageCars", ThisKey="Id", OtherKey="ShopCar_ID")]
		public EntitySet<GarageCar> GarageCars
		{
			get
			{
				return this._GarageCars;
			}
			set
			{
				// Assign replaces the whole contents of the set, so removed and added cars go
				// through the detach and attach callbacks.
				this._GarageCars.Assign(value);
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
		
		/// <summary>
		/// LINQ to SQL change tracking listens to this event to capture an entity's original values
		/// before its first edit, so each setter calls it before it writes.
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
		
		private void attach_GarageCars(GarageCar entity)
		{
			this.SendPropertyChanging();
			entity.ShopCar = this;
		}
		
		private void detach_GarageCars(GarageCar entity)
		{
			this.SendPropertyChanging();
			entity.ShopCar = null;
		}
		
		private void OnLoaded() {}
		/// <summary>
		/// Runs from the constructor, so it runs for new objects and for objects the context loads
		/// from the database alike. Single throws when no StatusType or more than one StatusType
		/// has the Id in Common.Consts.WephSiteStatusId.
		/// </summary>
		private void OnCreated()
		{
			this._Visible = true;
			this._Archive = false;
			this._StatusTypeId = Common.Consts.WephSiteStatusId;
			this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
		}
		

		/// <summary>
		/// The next properties map the same columns as the typed properties above, but as decimals,
		/// and they read and write through those typed properties so change events still fire.
		/// </summary>
		[Column(Name="CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID { get { return Id; } set { Id = (int) value; } }
		[Column(Name="MODIFIED")]
		public DateTime MODIFIED { get { return Modified; } set { Modified = value; } }
		[Column(Name="CREATED")]
		public DateTime CREATED { get { return Created; } set { Created = value; } }
		[Column(Name="ARCHIVE")]
		public decimal ARCHIVE { get { return Archive ? 1 : 0; } set { Archive = value == 1; } }
		[Column(Name="VISIBLE")]
		public decimal VISIBLE { get { return Visible ? 1 : 0; } set { Visible = value == 1; } }

		private string _ImageUrl;
		public string ImageUrl
		{
			get 
			{ 
				// An empty Image gives an empty string and nothing is cached, so a later non-empty
				// Image still builds a URL.
				if (string.IsNullOrEmpty(Image)) return string.Empty; 
				// The first call with an image builds the base URL for file attribute 1600 plus
				// "/" plus the file name, so "car.png" gives base + "/car.png". After that the URL
				// is reused for the life of the object and is not rebuilt from a later Image
				// value.
				return _ImageUrl ?? (_ImageUrl = LinqHelper.Context.Cnn.GetUrlForFileAttribute(1600) + "/" + Image); 
			}
		}

		private string _ImageUploadPath;
		public string ImageUploadPath
		{
			get 
			{ 
				// The directory is looked up once per object on first access and is then returned
				// from the field, even when Image is empty.
				return _ImageUploadPath ?? (_ImageUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1600)); 
			}
		}

	}
