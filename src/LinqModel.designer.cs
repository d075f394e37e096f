using System;
using System.ComponentModel;
using System.Data.Linq;
using DataLayer;

	[global::System.Data.Linq.Mapping.Table(Name="dbo.LINK_23")]
	public partial class MaintenanceToWorkDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ITEM_ID;
		
		private int _LINKED_ITEM_ID;
		
		private EntityRef<TOMaintenance> _TOMaintenance1;
		
		private EntityRef<TOWorkDetail> _TOWorkDetail1;

        public MaintenanceToWorkDetail()
        {
            this._TOMaintenance1 = default(EntityRef<TOMaintenance>);
            this._TOWorkDetail1 = default(EntityRef<TOWorkDetail>);
            OnCreated();
        }

		[global::System.Data.Linq.Mapping.Column(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int TOMaintenance_ID
		{
			get
			{
				return this._ITEM_ID;
			}
			set
			{
				if ((this._ITEM_ID != value))
				{
                    this.OnTOMaintenance_IDChanging(value);
                    this.SendPropertyChanging();
					this._ITEM_ID = value;
                    this.SendPropertyChanged("TOMaintenance_ID");
                    this.OnTOMaintenance_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.Column(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int TOWorkDetail_ID
		{
			get
			{
				return this._LINKED_ITEM_ID;
			}
			set
			{
				if ((this._LINKED_ITEM_ID != value))
				{
                    this.OnTOWorkDetail_IDChanging(value);
                    this.SendPropertyChanging();
					this._LINKED_ITEM_ID = value;
                    this.SendPropertyChanged("TOWorkDetail_ID");
                    this.OnTOWorkDetail_IDChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.Association(Name="TOMaintenance_23", Storage="_TOMaintenance1", ThisKey="TOMaintenance_ID", OtherKey="Id", IsForeignKey=true)]
		public TOMaintenance TOMaintenance
		{
			get
			{
				return this._TOMaintenance1.Entity;
			}
			set
			{
				TOMaintenance previousValue = this._TOMaintenance1.Entity;
				if (((previousValue != value) 
							|| (this._TOMaintenance1.HasLoadedOrAssignedValue == false)))
				{
                    this.OnTOMaintenanceChanging(value);
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TOMaintenance1.Entity = null;
						previousValue.MaintenanceToWorkDetails.Remove(this);
					}
					this._TOMaintenance1.Entity = value;
					if ((value != null))
					{
						value.MaintenanceToWorkDetails.Add(this);
						this._ITEM_ID = value.Id;
					}
					else
					{
						this._ITEM_ID = default(int);
					}
                    this.SendPropertyChanged("TOMaintenance");
                    this.OnTOMaintenanceChanged();
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.Association(Name="TOWorkDetail_23", Storage="_TOWorkDetail1", ThisKey="TOWorkDetail_ID", OtherKey="Id", IsForeignKey=true)]
		public TOWorkDetail TOWorkDetail
		{
			get
			{
				return this._TOWorkDetail1.Entity;
			}
			set
			{
				TOWorkDetail previousValue = this._TOWorkDetail1.Entity;
				if ((previousValue != value))
				{
                    this.OnTOWorkDetailChanging(value);
                    this.SendPropertyChanging();
					this._TOWorkDetail1.Entity = value;
					this._LINKED_ITEM_ID = value != null ? value.Id : 0;
                    this.SendPropertyChanged("TOWorkDetail");
                    this.OnTOWorkDetailChanged();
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

        public decimal ITEM_ID
        {
            get
            {
                return this._ITEM_ID;
            }
        }

        public decimal LINKED_ITEM_ID
        {
            get
            {
                return this._LINKED_ITEM_ID;
            }
        }

        #region Generated Extensibility Method Definitions

        partial void OnCreated();

        partial void OnTOMaintenance_IDChanging(int value);
        partial void OnTOMaintenance_IDChanged();
        partial void OnTOWorkDetail_IDChanging(int value);
        partial void OnTOWorkDetail_IDChanged();
        partial void OnTOMaintenanceChanging(TOMaintenance value);
        partial void OnTOMaintenanceChanged();
        partial void OnTOWorkDetailChanging(TOWorkDetail value);
        partial void OnTOWorkDetailChanged();
        #endregion

        #region Removing instruction
        private string _removingInstruction;
        public string RemovingInstruction
        {
            get
            {
                if (String.IsNullOrEmpty(_removingInstruction)) SaveRemovingInstruction();
                return _removingInstruction;
            }
        }
        public void SaveRemovingInstruction()
        {
            _removingInstruction = String.Format("EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 23, ITEM_ID, LINKED_ITEM_ID);
        }
        #endregion
    }

    [global::System.Data.Linq.Mapping.Table(Name = "dbo.LINK_27")]
	public partial class MaintenanceUserToWorkDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ITEM_ID;
		
		private int _LINKED_ITEM_ID;
		
		private EntityRef<TOMaintenanceUser> _TOMaintenanceUser1;
		
		private EntityRef<TOWorkDetail> _TOWorkDetail1;

    public MaintenanceUserToWorkDetail()
    {
        this._TOMaintenanceUser1 = default(EntityRef<TOMaintenanceUser>);
        this._TOWorkDetail1 = default(EntityRef<TOWorkDetail>);
        OnCreated();
    }

    [global::System.Data.Linq.Mapping.Column(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int TOMaintenanceUser_ID
		{
			get
			{
				return this._ITEM_ID;
			}
			set
			{
				if ((this._ITEM_ID != value))
				{
                    this.OnTOMaintenanceUser_IDChanging(value);
                    this.SendPropertyChanging();
					this._ITEM_ID = value;
                    this.SendPropertyChanged("TOMaintenanceUser_ID");
                    this.OnTOMaintenanceUser_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.Column(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int TOWorkDetail_ID
		{
			get
			{
				return this._LINKED_ITEM_ID;
			}
			set
			{
				if ((this._LINKED_ITEM_ID != value))
				{
                    this.OnTOWorkDetail_IDChanging(value);
                    this.SendPropertyChanging();
					this._LINKED_ITEM_ID = value;
                    this.SendPropertyChanged("TOWorkDetail_ID");
                    this.OnTOWorkDetail_IDChanged();
				}
			}
		}


        [global::System.Data.Linq.Mapping.Association(Name="TOMaintenanceUser_27", Storage="_TOMaintenanceUser1", ThisKey="TOMaintenanceUser_ID", OtherKey="Id", IsForeignKey=true)]
		public TOMaintenanceUser TOMaintenanceUser
		{
			get
			{
				return this._TOMaintenanceUser1.Entity;
			}
			set
			{
				TOMaintenanceUser previousValue = this._TOMaintenanceUser1.Entity;
				if (((previousValue != value) 
							|| (this._TOMaintenanceUser1.HasLoadedOrAssignedValue == false)))
				{
                    this.OnTOMaintenanceUserChanging(value);
                    this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TOMaintenanceUser1.Entity = null;
						previousValue.MaintenanceUserToWorkDetails.Remove(this);
					}
					this._TOMaintenanceUser1.Entity = value;
					if ((value != null))
					{
						value.MaintenanceUserToWorkDetails.Add(this);
						this._ITEM_ID = value.Id;
					}
					else
					{
						this._ITEM_ID = default(int);
					}
                    this.SendPropertyChanged("TOMaintenanceUser");
                    this.OnTOMaintenanceUserChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.Association(Name="TOWorkDetail_27", Storage="_TOWorkDetail1", ThisKey="TOWorkDetail_ID", OtherKey="Id", IsForeignKey=true)]
		public TOWorkDetail TOWorkDetail
		{
			get
			{
				return this._TOWorkDetail1.Entity;
			}
			set
			{
				TOWorkDetail previousValue = this._TOWorkDetail1.Entity;
				if ((previousValue != value))
				{
					this.OnTOWorkDetailChanging(value);
					this.SendPropertyChanging();
					this._TOWorkDetail1.Entity = value;
					this._LINKED_ITEM_ID = value != null ? value.Id : 0;
                    this.SendPropertyChanged("TOWorkDetail");
					this.OnTOWorkDetailChanged();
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

        public decimal ITEM_ID
        {
            get
            {
                return this._ITEM_ID;
            }
        }

        public decimal LINKED_ITEM_ID
        {
            get
            {
                return this._LINKED_ITEM_ID;
            }
        }

        #region Generated Extensibility Method Definitions

        partial void OnCreated();

        partial void OnTOMaintenanceUser_IDChanging(int value);
        partial void OnTOMaintenanceUser_IDChanged();
        partial void OnTOWorkDetail_IDChanging(int value);
        partial void OnTOWorkDetail_IDChanged();
        partial void OnTOMaintenanceUserChanging(TOMaintenanceUser value);
        partial void OnTOMaintenanceUserChanged();
        partial void OnTOWorkDetailChanging(TOWorkDetail value);
        partial void OnTOWorkDetailChanged();
        #endregion

        #region Removing instruction
        private string _removingInstruction;
        public string RemovingInstruction
        {
            get
            {
                if (String.IsNullOrEmpty(_removingInstruction)) SaveRemovingInstruction();
                return _removingInstruction;
            }
        }
        public void SaveRemovingInstruction()
        {
            _removingInstruction = String.Format("EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 27, ITEM_ID, LINKED_ITEM_ID);
        }
        #endregion
	}
