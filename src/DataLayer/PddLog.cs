/*
 * Maps one row of table dbo.CONTENT_349 to a LINQ to SQL entity. Every column setter compares the
 * old and new value and, only when they differ, raises PropertyChanging before storing and
 * PropertyChanged after, which is what the DataContext change tracker relies on. Association
 * setters for Game, User and Company keep three things in step: the entity reference, its nullable
 * key field, and the PddLogs collection on each side. The constructor calls OnCreated, which sets
 * defaults and queries LinqHelper.Context for the status row. LINQ to SQL builds entities through
 * the parameterless constructor, so that query also runs for materialized rows.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
namespace DataLayer
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_349")]
	public class PddLog : INotifyPropertyChanging, INotifyPropertyChanged {
		/// <summary>
		/// Filled by the database identity; AutoSync.OnInsert on Id writes the generated value back
		/// after an insert.
		/// </summary>
		private int _Id;
		private int _StatusTypeId;
		private bool _Visible;
		private bool _Archive;
		private System.DateTime _Created;
		private System.DateTime _Modified;
		private int _LastModifiedBy;
		private System.Nullable<int> _Question;
		private System.Nullable<int> _Answer;
		private System.Nullable<bool> _Result;
		private System.Nullable<int> _Timespan;
		private System.Nullable<int> _Game;
		private System.Nullable<int> _User;
		private System.Nullable<int> _Company;
		/// <summary>
		/// Each EntityRef holds the related entity and is paired with the nullable key above it,
		/// for example _Game1 with _Game.
		/// </summary>
		private EntityRef<PddGame> _Game1;
		private EntityRef<Member> _User1;
		private EntityRef<Company> _Company1;
		private EntityRef<StatusType> _StatusType;
		public PddLog()
		{
			// A default EntityRef has neither loaded nor been assigned a value. The association
			// setters test HasLoadedOrAssignedValue to detect this state.
			this._Game1 = default(EntityRef<PddGame>);
			this._User1 = default(EntityRef<Member>);
			this._Company1 = default(EntityRef<Company>);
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Decimal view of Id. The getter goes through the string form, so Id 42 gives "42" and
		/// then 42m. The setter's explicit cast truncates, so 42.9m becomes 42. A value outside the
		/// int range throws OverflowException.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
		public global::System.Decimal CONTENT_ITEM_ID { get { return global::System.Decimal.Parse(Id.ToString()); } set { Id = (int)value; } }
		
		/// <summary>
		/// Goes through Modified rather than the field, so change notifications still fire. CREATED
		/// below works the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
		public global::System.DateTime MODIFIED { get { return Modified;} set { Modified = value; } } 

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
		public global::System.DateTime CREATED { get { return Created; } set { Created = value; } } 
		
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
		/// A bool property mapped onto a Decimal(18,0) column.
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
		/// Writes 1 for true and 0 for false. Reading treats only exactly 1 as true, so 2 or -1
		/// become false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
		public decimal VISIBLE { get { return Visible ? 1 : 0; } set { Visible = value == 1; } }
		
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
		
		/// <summary>
		/// Same 1/0 mapping as VISIBLE, applied to Archive.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
		public decimal ARCHIVE { get { return Archive ? 1 : 0; } set { Archive = value == 1; } }
		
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
		/// The column is Decimal(38,0), but the property is int?, so it only holds values within
		/// the int range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Номер вопроса]", Storage="_Question", DbType="Decimal(38,0)")]
		public System.Nullable<int> Question
		{
			get
			{
				return this._Question;
			}
			set
			{
				// The lifted comparison treats null and null as equal, so clearing an already null
				// value raises no events. Null and 5 count as different.
				if ((this._Question != value))
				{
					this.SendPropertyChanging();
					this._Question = value;
					this.SendPropertyChanged("Question");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Номер ответа]", Storage="_Answer", DbType="Decimal(38,0)")]
		public System.Nullable<int> Answer
		{
			get
			{
				return this._Answer;
			}
			set
			{
				if ((this._Answer != value))
				{
					this.SendPropertyChanging();
					this._Answer = value;
					this.SendPropertyChanged("Answer");
				}
			}
		}
		
		/// <summary>
		/// Nullable bool stored in a decimal column; null stays distinct from false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Результат]", Storage="_Result", DbType="Decimal(18,0)")]
		public System.Nullable<bool> Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				if ((this._Result != value))
				{
					this.SendPropertyChanging();
					this._Result = value;
					this.SendPropertyChanged("Result");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Время отклика]", Storage="_Timespan", DbType="Decimal(38,0)")]
		public System.Nullable<int> Timespan
		{
			get
			{
				return this._Timespan;
			}
			set
			{
				if ((this._Timespan != value))
				{
					this.SendPropertyChanging();
					this._Timespan = value;
					this.SendPropertyChanged("Timespan");
				}
			}
		}
		
		/// <summary>
		/// Raw foreign key for Game. Setting it directly does not update the Game reference or any
		/// PddLogs collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Игра]", Storage="_Game", DbType="Decimal(18,0)")]
		public System.Nullable<int> Game_ID
		{
			get
			{
				return this._Game;
			}
			set
			{
				if ((this._Game != value))
				{
					this.SendPropertyChanging();
					this._Game = value;
					this.SendPropertyChanged("Game_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Пользователь]", Storage="_User", DbType="Decimal(18,0)")]
		public System.Nullable<int> User_ID
		{
			get
			{
				return this._User;
			}
			set
			{
				if ((this._User != value))
				{
					this.SendPropertyChanging();
					this._User = value;
					this.SendPropertyChanged("User_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Компания]", Storage="_Company", DbType="Decimal(18,0)")]
		public System.Nullable<int> Company_ID
		{
			get
			{
				return this._Company;
			}
			set
			{
				if ((this._Company != value))
				{
					this.SendPropertyChanging();
					this._Company = value;
					this.SendPropertyChanged("Company_ID");
				}
			}
		}
		
		/// <summary>
		/// Assigning Game moves this log out of the previous game's PddLogs and into the new one,
		/// then copies the game's Id into Game_ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Game_PddLog", Storage="_Game1", ThisKey="Game_ID", OtherKey="Id", IsForeignKey=true)]
		public PddGame Game
		{
			get
			{
				return this._Game1.Entity;
			}
			set
			{
				PddGame previousValue = this._Game1.Entity;
				// The body also runs when the reference was never loaded or assigned. That way
				// even a first assignment of null is recorded and clears the key.
				if (((previousValue != value) 
							|| (this._Game1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old reference is set to null before the log leaves the previous
						// game's collection, so the log no longer points at that game.
						this._Game1.Entity = null;
						previousValue.PddLogs.Remove(this);
					}
					this._Game1.Entity = value;
					if ((value != null))
					{
						value.PddLogs.Add(this);
						// Keeps Game_ID equal to the referenced game's Id, so the key and the
						// reference agree.
						this._Game = value.Id;
					}
					else
					{
						// Assigning null clears the key as well, leaving the log with no game.
						this._Game = default(Nullable<int>);
					}
					this.SendPropertyChanged("Game");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Game, linking to a Member through User_ID and the member's PddLogs.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_PddLog", Storage="_User1", ThisKey="User_ID", OtherKey="Id", IsForeignKey=true)]
		public Member User
		{
			get
			{
				return this._User1.Entity;
			}
			set
			{
				Member previousValue = this._User1.Entity;
				if (((previousValue != value) 
							|| (this._User1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User1.Entity = null;
						previousValue.PddLogs.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.PddLogs.Add(this);
						this._User = value.Id;
					}
					else
					{
						this._User = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Game, linking to a Company through Company_ID and the company's PddLogs.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_PddLog", Storage="_Company1", ThisKey="Company_ID", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.PddLogs.Remove(this);
					}
					this._Company1.Entity = value;
					if ((value != null))
					{
						value.PddLogs.Add(this);
						this._Company = value.Id;
					}
					else
					{
						this._Company = default(Nullable<int>);
					}
					this.SendPropertyChanged("Company");
				}
			}
		}
		
		/// <summary>
		/// Unlike the other associations, this setter does not check HasLoadedOrAssignedValue,
		/// touches no back collection and does not copy the Id into StatusTypeId. Callers must keep
		/// StatusTypeId in step themselves, as OnCreated does.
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
					this.SendPropertyChanging();
					this._StatusType.Entity = value;
					this.SendPropertyChanged("StatusType");
				}
			}
		}

		
		/// <summary>
		/// A single shared instance with an empty property name is reused for every
		/// PropertyChanging event, so no allocation happens per change. Listeners cannot tell which
		/// property is changing.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before a field is overwritten, giving a change tracker the chance to record the
		/// original values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A fresh args object carries the property name. Handlers run synchronously inside the
		/// setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void OnLoaded() {}

		/// <summary>
		/// Runs during construction, before any handler can be attached, so the setter events below
		/// reach no listeners.
		/// </summary>
		private void OnCreated()
		{
			Visible=true;
			Archive=false;
			// StatusTypeId must be set before the query, because the lambda reads
			// this.StatusTypeId.
			StatusTypeId = Common.Consts.WephSiteStatusId;
			// Single throws InvalidOperationException unless exactly one status row matches. In
			// that case construction itself fails, including for rows being loaded.
			StatusType=LinqHelper.Context.StatusTypes.Single(n=>n.Id==this.StatusTypeId);
		}
	}
}
