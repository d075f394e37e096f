/*
 * Maps one row of dbo.CONTENT_334 to an object for LINQ to SQL, pairing scalar column properties
 * with object references to the car brand, model, engine, transmission type, service book and
 * status type rows it points to. Each scalar setter follows the same order: the OnXChanging hook,
 * the PropertyChanging event, the field write, the PropertyChanged event, then the OnXChanged
 * hook, and it does nothing when the value is unchanged. The association setters move this link
 * between the ServiceBookLinks collections of the old and new target and copy the target's Id into
 * the matching nullable key field. The constructor ends by calling OnCreated, where partial code
 * can set defaults.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;
using DataLayer;

namespace QPModel.Data {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_334")]
	public partial class ServiceBookLink : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name is passed on every PropertyChanging
		/// event, so listeners learn that a change is coming but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;
		
		/// <summary>
		/// The nullable int fields hold the raw key values of the optional references; a null means
		/// no row is linked.
		/// </summary>
		private System.Nullable<int> _CarBrand;
		
		private System.Nullable<int> _CarModel;
		
		private System.Nullable<int> _Engine;
		
		private System.Nullable<int> _TransmissionType;
		
		private System.Nullable<int> _StartYear;
		
		private System.Nullable<int> _EndYear;
		
		private System.Nullable<int> _ServiceBook;
		
		/// <summary>
		/// Each EntityRef holds the referenced object for one key field; the association setters
		/// below keep the object and its key field in step.
		/// </summary>
		private EntityRef<CarBrand> _CarBrand1;
		
		private EntityRef<CarModel> _CarModel1;
		
		private EntityRef<Engine> _Engine1;
		
		private EntityRef<TransmissionType> _TransmissionType1;
		
		private EntityRef<ServiceBook> _ServiceBook1;
		
		private EntityRef<StatusType> _StatusType;
		
		#region Extensibility Method Declarations
		/// <summary>
		/// A partial hook with no body anywhere makes its calls do nothing, so these declarations
		/// cost nothing until one is implemented.
		/// </summary>
		partial void OnLoaded();

		partial void OnCreated();

		partial void OnIdChanging(int value);

		partial void OnIdChanged();

		partial void OnStatusTypeIdChanging(int value);

		partial void OnStatusTypeIdChanged();

		partial void OnVisibleChanging(bool value);

		partial void OnVisibleChanged();

		partial void OnArchiveChanging(bool value);

		partial void OnArchiveChanged();

		partial void OnCreatedChanging(System.DateTime value);

		partial void OnCreatedChanged();

		partial void OnModifiedChanging(System.DateTime value);

		partial void OnModifiedChanged();

		partial void OnLastModifiedByChanging(int value);

		partial void OnLastModifiedByChanged();

		partial void OnCarBrand_IDChanging(System.Nullable<int> value);

		partial void OnCarBrand_IDChanged();

		partial void OnCarModel_IDChanging(System.Nullable<int> value);

		partial void OnCarModel_IDChanged();

		partial void OnEngine_IDChanging(System.Nullable<int> value);

		partial void OnEngine_IDChanged();

		partial void OnTransmissionType_IDChanging(System.Nullable<int> value);

		partial void OnTransmissionType_IDChanged();

		partial void OnStartYearChanging(System.Nullable<int> value);

		partial void OnStartYearChanged();

		partial void OnEndYearChanging(System.Nullable<int> value);

		partial void OnEndYearChanged();

		partial void OnServiceBook_IDChanging(System.Nullable<int> value);

		partial void OnServiceBook_IDChanged();

		partial void OnStatusTypeChanging(StatusType value);

		partial void OnStatusTypeChanged();
		#endregion
		
		
		/// <summary>
		/// OnCreated runs after the references are reset, so anything it assigns, such as a status
		/// type entity, is not overwritten by these defaults.
		/// </summary>
		public ServiceBookLink()
		{
			this._CarBrand1 = default(EntityRef<CarBrand>);
			this._CarModel1 = default(EntityRef<CarModel>);
			this._Engine1 = default(EntityRef<Engine>);
			this._TransmissionType1 = default(EntityRef<TransmissionType>);
			this._ServiceBook1 = default(EntityRef<ServiceBook>);
			this._StatusType = default(EntityRef<StatusType>);
			this.OnCreated();
		}
		
		/// <summary>
		/// The key is generated by the database and read back after insert, so a new object carries
		/// 0 until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, Name = "CONTENT_ITEM_ID")]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Writing the current value raises no events and calls no hooks, so the entity is
				// not marked as changed.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					// PropertyChanging is raised before the write so a change tracker listening to
					// it can still read the old value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Changing this id does not reload or replace the StatusType reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL", Name = "STATUS_TYPE_ID")]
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
					this.OnStatusTypeIdChanging(value);
					this.SendPropertyChanging();
					this._StatusTypeId = value;
					this.SendPropertyChanged("StatusTypeId");
					this.OnStatusTypeIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored in a decimal column but exposed as a bool; the decimal VISIBLE property reads it
		/// as 1 or 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Visible", DbType="Decimal(18,0) NOT NULL", Name = "VISIBLE")]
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
					this.OnVisibleChanging(value);
					this.SendPropertyChanging();
					this._Visible = value;
					this.SendPropertyChanged("Visible");
					this.OnVisibleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Archive", DbType="Decimal(18,0) NOT NULL", Name = "ARCHIVE")]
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
					this.OnArchiveChanging(value);
					this.SendPropertyChanging();
					this._Archive = value;
					this.SendPropertyChanged("Archive");
					this.OnArchiveChanged();
				}
			}
		}
		
		/// <summary>
		/// Neither date is set here or in OnCreated, so a new object starts at DateTime.MinValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Created", DbType="DateTime NOT NULL", Name = "CREATED")]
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
					this.OnCreatedChanging(value);
					this.SendPropertyChanging();
					this._Created = value;
					this.SendPropertyChanged("Created");
					this.OnCreatedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Modified", DbType="DateTime NOT NULL", Name = "MODIFIED")]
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
					this.OnModifiedChanging(value);
					this.SendPropertyChanging();
					this._Modified = value;
					this.SendPropertyChanged("Modified");
					this.OnModifiedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL", Name = "LAST_MODIFIED_BY")]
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
					this.OnLastModifiedByChanging(value);
					this.SendPropertyChanging();
					this._LastModifiedBy = value;
					this.SendPropertyChanged("LastModifiedBy");
					this.OnLastModifiedByChanged();
				}
			}
		}
		
		/// <summary>
		/// Writing this key does not touch the CarBrand object held in _CarBrand1; only the
		/// CarBrand setter updates both.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CarBrand", DbType="Decimal(18,0)", Name = "[Марка]")]
		public System.Nullable<int> CarBrand_ID
		{
			get
			{
				return this._CarBrand;
			}
			set
			{
				// Lifted comparison: null against null counts as equal and null against 5 as
				// different, so clearing an already empty key is a no-op.
				if ((this._CarBrand != value))
				{
					this.OnCarBrand_IDChanging(value);
					this.SendPropertyChanging();
					this._CarBrand = value;
					this.SendPropertyChanged("CarBrand_ID");
					this.OnCarBrand_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CarModel", DbType="Decimal(18,0)", Name = "[Модель]")]
		public System.Nullable<int> CarModel_ID
		{
			get
			{
				return this._CarModel;
			}
			set
			{
				if ((this._CarModel != value))
				{
					this.OnCarModel_IDChanging(value);
					this.SendPropertyChanging();
					this._CarModel = value;
					this.SendPropertyChanged("CarModel_ID");
					this.OnCarModel_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Engine", DbType="Decimal(18,0)", Name = "[Двигатель]")]
		public System.Nullable<int> Engine_ID
		{
			get
			{
				return this._Engine;
			}
			set
			{
				if ((this._Engine != value))
				{
					this.OnEngine_IDChanging(value);
					this.SendPropertyChanging();
					this._Engine = value;
					this.SendPropertyChanged("Engine_ID");
					this.OnEngine_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransmissionType", DbType="Decimal(18,0)", Name = "[Тип КПП]")]
		public System.Nullable<int> TransmissionType_ID
		{
			get
			{
				return this._TransmissionType;
			}
			set
			{
				if ((this._TransmissionType != value))
				{
					this.OnTransmissionType_IDChanging(value);
					this.SendPropertyChanging();
					this._TransmissionType = value;
					this.SendPropertyChanged("TransmissionType_ID");
					this.OnTransmissionType_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartYear", DbType="Decimal(38,0)", Name = "[Год начала выпуска авто]")]
		public System.Nullable<int> StartYear
		{
			get
			{
				return this._StartYear;
			}
			set
			{
				if ((this._StartYear != value))
				{
					this.OnStartYearChanging(value);
					this.SendPropertyChanging();
					this._StartYear = value;
					this.SendPropertyChanged("StartYear");
					this.OnStartYearChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndYear", DbType="Decimal(38,0)", Name = "[Год окончания выпуска авто]")]
		public System.Nullable<int> EndYear
		{
			get
			{
				return this._EndYear;
			}
			set
			{
				if ((this._EndYear != value))
				{
					this.OnEndYearChanging(value);
					this.SendPropertyChanging();
					this._EndYear = value;
					this.SendPropertyChanged("EndYear");
					this.OnEndYearChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceBook", DbType="Decimal(18,0)", Name = "[Сервисная книжка]")]
		public System.Nullable<int> ServiceBook_ID
		{
			get
			{
				return this._ServiceBook;
			}
			set
			{
				if ((this._ServiceBook != value))
				{
					this.OnServiceBook_IDChanging(value);
					this.SendPropertyChanging();
					this._ServiceBook = value;
					this.SendPropertyChanged("ServiceBook_ID");
					this.OnServiceBook_IDChanged();
				}
			}
		}
		
		/// <summary>
		/// Setting the reference updates this link, both ServiceBookLinks collections involved and
		/// the CarBrand_ID key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarBrand_ServiceBookLink", Storage="_CarBrand1", ThisKey="CarBrand_ID", OtherKey="Id", IsForeignKey=true)]
		public CarBrand CarBrand
		{
			get
			{
				return this._CarBrand1.Entity;
			}
			set
			{
				CarBrand previousValue = this._CarBrand1.Entity;
				// The setter also runs when the reference was never loaded or assigned, so even
				// assigning null marks it as assigned and clears the key.
				if (((previousValue != value) 
							|| (this._CarBrand1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before removing this link from the old owner's
						// collection, so if that removal calls back into this setter it finds null
						// equal to null on an assigned reference and stops.
						this._CarBrand1.Entity = null;
						previousValue.ServiceBookLinks.Remove(this);
					}
					// The new object is stored before it is added to its collection, so if Add
					// calls back into this setter, previousValue now equals value and nothing
					// repeats.
					this._CarBrand1.Entity = value;
					if ((value != null))
					{
						value.ServiceBookLinks.Add(this);
						// The key field is written directly, skipping the CarBrand_ID setter and
						// its hooks; for example a brand with Id 7 leaves CarBrand_ID at 7.
						this._CarBrand = value.Id;
					}
					else
					{
						// default(Nullable<int>) is null, so removing the brand also clears
						// CarBrand_ID.
						this._CarBrand = default(Nullable<int>);
					}
					this.SendPropertyChanged("CarBrand");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as CarBrand, keyed on CarModel_ID and using the model's ServiceBookLinks
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CarModel_ServiceBookLink", Storage="_CarModel1", ThisKey="CarModel_ID", OtherKey="Id", IsForeignKey=true)]
		public CarModel CarModel
		{
			get
			{
				return this._CarModel1.Entity;
			}
			set
			{
				CarModel previousValue = this._CarModel1.Entity;
				if (((previousValue != value) 
							|| (this._CarModel1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CarModel1.Entity = null;
						previousValue.ServiceBookLinks.Remove(this);
					}
					this._CarModel1.Entity = value;
					if ((value != null))
					{
						value.ServiceBookLinks.Add(this);
						this._CarModel = value.Id;
					}
					else
					{
						this._CarModel = default(Nullable<int>);
					}
					this.SendPropertyChanged("CarModel");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as CarBrand, keyed on Engine_ID and using the engine's ServiceBookLinks
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Engine_ServiceBookLink", Storage="_Engine1", ThisKey="Engine_ID", OtherKey="Id", IsForeignKey=true)]
		public Engine Engine
		{
			get
			{
				return this._Engine1.Entity;
			}
			set
			{
				Engine previousValue = this._Engine1.Entity;
				if (((previousValue != value) 
							|| (this._Engine1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Engine1.Entity = null;
						previousValue.ServiceBookLinks.Remove(this);
					}
					this._Engine1.Entity = value;
					if ((value != null))
					{
						value.ServiceBookLinks.Add(this);
						this._Engine = value.Id;
					}
					else
					{
						this._Engine = default(Nullable<int>);
					}
					this.SendPropertyChanged("Engine");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as CarBrand, keyed on TransmissionType_ID and using the transmission type's
		/// ServiceBookLinks collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TransmissionType_ServiceBookLink", Storage="_TransmissionType1", ThisKey="TransmissionType_ID", OtherKey="Id", IsForeignKey=true)]
		public TransmissionType TransmissionType
		{
			get
			{
				return this._TransmissionType1.Entity;
			}
			set
			{
				TransmissionType previousValue = this._TransmissionType1.Entity;
				if (((previousValue != value) 
							|| (this._TransmissionType1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TransmissionType1.Entity = null;
						previousValue.ServiceBookLinks.Remove(this);
					}
					this._TransmissionType1.Entity = value;
					if ((value != null))
					{
						value.ServiceBookLinks.Add(this);
						this._TransmissionType = value.Id;
					}
					else
					{
						this._TransmissionType = default(Nullable<int>);
					}
					this.SendPropertyChanged("TransmissionType");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as CarBrand, keyed on ServiceBook_ID and using the service book's
		/// ServiceBookLinks collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceBook_ServiceBookLink", Storage="_ServiceBook1", ThisKey="ServiceBook_ID", OtherKey="Id", IsForeignKey=true)]
		public ServiceBook ServiceBook
		{
			get
			{
				return this._ServiceBook1.Entity;
			}
			set
			{
				ServiceBook previousValue = this._ServiceBook1.Entity;
				if (((previousValue != value) 
							|| (this._ServiceBook1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ServiceBook1.Entity = null;
						previousValue.ServiceBookLinks.Remove(this);
					}
					this._ServiceBook1.Entity = value;
					if ((value != null))
					{
						value.ServiceBookLinks.Add(this);
						this._ServiceBook = value.Id;
					}
					else
					{
						this._ServiceBook = default(Nullable<int>);
					}
					this.SendPropertyChanged("ServiceBook");
				}
			}
		}
		
		/// <summary>
		/// Unlike the other references, this setter calls its own hooks but neither updates
		/// StatusTypeId nor touches any collection on the status type, and it runs only when the
		/// object differs, so assigning a new status leaves StatusTypeId at its old value.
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
					this.OnStatusTypeChanging(value);
					this.SendPropertyChanging();
					this._StatusType.Entity = value;
					this.SendPropertyChanged("StatusType");
					this.OnStatusTypeChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can change how the coming change is reported; with no
		/// subscribers nothing is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call builds fresh arguments carrying the property's
		/// name, such as "CarBrand" after that reference is reassigned.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
