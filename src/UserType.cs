/*
 * Maps one row of dbo.CONTENT_300_LIVE to a LINQ to SQL entity that owns two one-to-many
 * collections, Members and Companies, matched on their Type_ID. Column setters raise
 * PropertyChanging and PropertyChanged only when a value differs. The collection callbacks keep
 * each child's Type reference in step with the set it is added to or removed from. Construction
 * sets default flags and loads the published StatusType from the shared LinqHelper.Context, and
 * decimal twins of several columns convert the flags between 0/1 and bool.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using DataLayer;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_300_LIVE")]
	public class UserType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty name serves every PropertyChanging call, so listeners
		/// are not told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;
		
		private string _Title;
		
		/// <summary>
		/// Children whose Type_ID equals this row's Id.
		/// </summary>
		private EntitySet<Member> _Members;
		
		private EntitySet<Company> _Companies;
		
		private EntityRef<StatusType> _StatusType;
	
		public UserType()
		{
			// The attach and detach delegates run whenever an entity is added to or removed from a
			// set, including through Assign. They are wired before OnCreated runs.
			this._Members = new EntitySet<Member>(new Action<Member>(this.attach_Members), new Action<Member>(this.detach_Members));
			this._Companies = new EntitySet<Company>(new Action<Company>(this.attach_Companies), new Action<Company>(this.detach_Companies));
			this._StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity key; AutoSync.OnInsert copies the database-generated value back after an
		/// insert.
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
		
		/// <summary>
		/// The column type caps titles at 20 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Название]", Storage="_Title", DbType="NVarChar(20)")]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Type_Member", Storage="_Members", ThisKey="Id", OtherKey="Type_ID")]
		public EntitySet<Member> Members
		{
			get
			{
				return this._Members;
			}
			set
			{
				// Assign replaces the whole contents, so each removed child goes through
				// detach_Members and each new one through attach_Members.
				this._Members.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Type_Company", Storage="_Companies", ThisKey="Id", OtherKey="Type_ID")]
		public EntitySet<Company> Companies
		{
			get
			{
				return this._Companies;
			}
			set
			{
				this._Companies.Assign(value);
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
				// Compares by reference and swaps only the entity; StatusTypeId is not rewritten
				// here.
				StatusType previousValue = this._StatusType.Entity;
				if ((previousValue != value))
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
		
		/// <summary>
		/// Points the child back at this row so both ends of the association agree.
		/// SendPropertyChanging is raised on this entity first.
		/// </summary>
		private void attach_Members(Member entity)
		{
			this.SendPropertyChanging();
			entity.Type = this;
		}
		
		private void detach_Members(Member entity)
		{
			this.SendPropertyChanging();
			// On removal the child's Type is cleared, which leaves it without a parent.
			entity.Type = null;
		}
		
		private void attach_Companies(Company entity)
		{
			this.SendPropertyChanging();
			// Same back-reference rule as attach_Members, applied to companies.
			entity.Type = this;
		}
		
		private void detach_Companies(Company entity)
		{
			this.SendPropertyChanging();
			entity.Type = null;
		}

		private void OnLoaded()
		{
		}
		/// <summary>
		/// Defaults for a new type: visible, not archived, published status. The fields are written
		/// directly, so no change events fire. This runs on every construction, including rows that
		/// LINQ to SQL loads.
		/// </summary>
		private void OnCreated()
		{
			_Visible = true;
			_Archive = false;
			_StatusTypeId = StatusTypeHelper.Published.Id;
			// Single throws unless exactly one StatusTypes row has this Id.
			_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);


		}
		/// <summary>
		/// Decimal view of the key column, routed through Id. The explicit int cast drops fractions
		/// and throws OverflowException outside the int range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID
		{
			get { return Id; }
			set { Id = (int) value; }
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
		public System.DateTime MODIFIED
		{
			get { return Modified; }
			set { Modified = value; }
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
		public System.DateTime CREATED
		{
			get { return Created; }
			set { Created = value; }
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
		public decimal ARCHIVE
		{
			get { return Archive ? 1 : 0; }
			// Only exactly 1 yields true; every other value, such as 2, sets Archive to false.
			set { Archive = value == 1 ? true : false; }
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
		public decimal VISIBLE
		{
			get { return Visible ? 1 : 0; }
			// The same 0/1 rule as ARCHIVE, applied to Visible.
			set { Visible = value == 1 ? true : false; }
		}
	}
#pragma warning restore 1591
