/*
 * Maps one row of the dbo.CONTENT_347 table to an opinion object for LINQ to SQL and offers two
 * static helpers that use the shared LinqHelper.Context. Each mapped property setter raises
 * PropertyChanging before a real change and PropertyChanged after it, so the change tracker can
 * notice edits. The User association keeps this object, the member's UserPDDOpinion collection and
 * the User_ID key in step. New instances get default flags and a status loaded from the database
 * in OnCreated. Add inserts and submits at once, and GetRamdomOpinion picks one published row at
 * random. Several columns also have decimal twin properties that convert to and from the typed
 * ones.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Web;

using Common;

namespace DataLayer
{
	[Table(Name="dbo.CONTENT_347")]
	public class PDDOpinion : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent for every PropertyChanging
		/// event, so listeners learn that something will change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
			
		private int _Id;
		
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;
		
		private string _Text;
		
		private System.Nullable<int> _User;
		
		private System.Nullable<bool> _Publish;
		
		private EntityRef<Member> _User1;
		
		private EntityRef<StatusType> _StatusType;

		public PDDOpinion()
		{
			this._User1 = default(EntityRef<Member>);
			this._StatusType = default(EntityRef<StatusType>);
			// Creating an instance queries the database through OnCreated, so a working
			// LinqHelper.Context is needed even for an object that is never saved.
			OnCreated();
		}
		
		/// <summary>
		/// The database generates Id, and AutoSync OnInsert copies the new value back into _Id
		/// after the insert, so the property stays 0 until Add has run.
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
				// Because of this test, assigning the value the property already holds raises no
				// events; the other column setters follow the same pattern.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Мнение]", Storage="_Text", DbType="NVarChar(255)")]
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				if ((this._Text != value))
				{
					this.SendPropertyChanging();
					this._Text = value;
					this.SendPropertyChanged("Text");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Публиковать]", Storage="_Publish", DbType="Decimal(18,0)")]
        public System.Nullable<bool> Publish
		{
			get
			{
				return this._Publish;
			}
			set
			{
				if ((this._Publish != value))
				{
					this.SendPropertyChanging();
					this._Publish = value;
					this.SendPropertyChanged("Publish");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_PDDOpinion", Storage="_User1", ThisKey="User_ID", OtherKey="Id", IsForeignKey=true)]
		public Member User
		{
			get
			{
				return this._User1.Entity;
			}
			set
			{
				Member previousValue = this._User1.Entity;
				// The second test lets the first assignment through even when value equals the not
				// yet loaded entity, so the key and collections are set at least once.
				if (((previousValue != value) 
							|| (this._User1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this object is removed from the old
						// member's collection, so during that removal this object no longer points
						// at the old member.
						this._User1.Entity = null;
						previousValue.UserPDDOpinion.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.UserPDDOpinion.Add(this);
						// The key is written to the field directly, so no User_ID events fire;
						// assigning a member whose Id is 12 sets User_ID to 12, and assigning null
						// sets it to null.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				// Only the entity reference is replaced; this setter leaves StatusTypeId as it
				// was.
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
		/// Returns one random published opinion, leaving out the row whose Id equals skipID; a
		/// skipID of 0 leaves out nothing. With published Ids 3, 7 and 9 and skipID 7, count is 2,
		/// the index is 0 or 1, and the result is row 3 or row 9 in the order ToList returns them.
		/// Two queries run: Count first, then ToList, which loads every matching row before one is
		/// picked.
		/// </summary>
		public static PDDOpinion GetRamdomOpinion(int skipID)
		{
			var source = LinqHelper.Context
				.PDDOpinions
				.Where(x => x.Publish == true && (skipID == 0 || x.Id != skipID));

			var count = source.Count();
			var rnd = new Random();
			// Next(count) returns 0 to count - 1, so 5 matching rows give an index from 0 to 4.
			// When no row matches, count is 0 and nothing is returned.
			if (count == 0)
				return null;
			var rndIndex = rnd.Next(count);

			return source.ToList().ElementAt(rndIndex);
		}

		public static void Add(PDDOpinion opinion)
		{
			// SubmitChanges runs at once, so any other pending changes in the shared context are
			// saved together with this insert.
			LinqHelper.Context.PDDOpinions.InsertOnSubmit(opinion);
			LinqHelper.Context.SubmitChanges();
		}
        
        private void OnValidate(ChangeAction action)
        {
            // Whatever the caller set, an inserted row is stored with Publish false, so
            // GetRamdomOpinion, which needs Publish == true, will not pick it until Publish is set
            // to true and saved.
            if (action == ChangeAction.Insert)
            {
                this.Publish = false;
            }
        }
    	
    	private void OnLoaded()
        {
        }
    	
    	private void OnCreated()
    	{
    		this._Visible = true;
    		this._Archive = false;
    		this._StatusTypeId = Common.Consts.WephSiteStatusId;
    		// Single throws unless exactly one status type has that Id. The field is set directly,
    		// so no change events fire, and StatusTypeId and the entity agree from the start.
    		this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
    	}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID
		{
			get
			{
				return this.Id;
			}
			set
			{
				// The explicit decimal-to-int cast drops any fraction and throws OverflowException
				// outside the int range; the write goes through Id, so the usual change events
				// fire.
				this.Id = (int)value;
			}
		}
		
		/// <summary>
		/// MODIFIED and CREATED only forward to Modified and Created, with no conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
		public System.DateTime MODIFIED
		{
			get
			{
				return this.Modified;
			}
			set
			{
				this.Modified = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
		public System.DateTime CREATED
		{
			get
			{
				return this.Created;
			}
			set
			{
				this.Created = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
		public decimal ARCHIVE
		{
			get
			{
				return this.Archive ? 1 : 0;
			}
			set
			{
				// Only exactly 1 reads as true; 0, 2 or any other value sets Archive to false, and
				// the getter returns only 1 or 0.
				this.Archive = value == 1;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
		public decimal VISIBLE
		{
			get
			{
				return this.Visible ? 1 : 0;
			}
			set
			{
				// As with ARCHIVE, only 1 maps to true and every other value to false, and the
				// write goes through Visible so its change events fire.
				this.Visible = value == 1;
			}
		}
	}
}
#pragma warning restore 1591
