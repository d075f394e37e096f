/*
 * Maps one row of dbo.LINK_49 for LINQ to SQL, pairing a SiteBlockBanner with a SiteBlock through
 * a two-column primary key. Each association setter keeps the raw key field and the related
 * object's Banner_Block_Articles collection in step. Every setter raises PropertyChanging before
 * its write and PropertyChanged after it. RemovingInstruction builds an item_to_item delete
 * statement from the current keys and caches it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using DataLayer;
using Quantumart.ZALTANIX.DataLayer;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_49")]
	public class Banner_Block_Article : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name goes out with every PropertyChanging
		/// event, so only PropertyChanged says which property changed.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _ITEM_ID;
		
		private int _LINKED_ITEM_ID;
		
		private System.Data.Linq.EntityRef<SiteBlockBanner> _SiteBlockBanner1;
		
		private System.Data.Linq.EntityRef<SiteBlock> _SiteBlock1;
		
		private string _removingInstruction;

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		public Banner_Block_Article()
		{
			this._SiteBlockBanner1 = default(System.Data.Linq.EntityRef<SiteBlockBanner>);
			this._SiteBlock1 = default(System.Data.Linq.EntityRef<SiteBlock>);
		}
		
		/// <summary>
		/// Both columns are marked as primary key, so a row is identified by the banner and block
		/// pair together; the decimal column is held as an int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ITEM_ID", Name="ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int SiteBlockBanner_ID
		{
			get
			{
				return this._ITEM_ID;
			}
			set
			{
				// Assigning the value already held does nothing and raises no events.
				if ((this._ITEM_ID != value))
				{
					this.SendPropertyChanging();
					this._ITEM_ID = value;
					this.SendPropertyChanged("SiteBlockBanner_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LINKED_ITEM_ID", Name="LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int SiteBlock_ID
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
					this.SendPropertyChanged("SiteBlock_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SiteBlockBanner_49", Storage="_SiteBlockBanner1", ThisKey="SiteBlockBanner_ID", OtherKey="Id", IsForeignKey=true)]
		public SiteBlockBanner SiteBlockBanner
		{
			get
			{
				return this._SiteBlockBanner1.Entity;
			}
			set
			{
				SiteBlockBanner previousValue = this._SiteBlockBanner1.Entity;
				// The write also goes ahead when the reference was never loaded or assigned, so a
				// first assignment, even of null, still runs and sets the key field.
				if (((previousValue != value) 
							|| (this._SiteBlockBanner1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// banner's collection, which detaches both sides of the old link.
						this._SiteBlockBanner1.Entity = null;
						previousValue.Banner_Block_Articles.Remove(this);
					}
					this._SiteBlockBanner1.Entity = value;
					if ((value != null))
					{
						value.Banner_Block_Articles.Add(this);
						// The key follows the new object without raising its own events: a banner
						// with Id 12 sets SiteBlockBanner_ID to 12.
						this._ITEM_ID = value.Id;
					}
					else
					{
						// Assigning null resets the key to 0 rather than keeping the old id.
						this._ITEM_ID = default(int);
					}
					this.SendPropertyChanged("SiteBlockBanner");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SiteBlock_49", Storage="_SiteBlock1", ThisKey="SiteBlock_ID", OtherKey="Id", IsForeignKey=true)]
		public SiteBlock SiteBlock
		{
			get
			{
				return this._SiteBlock1.Entity;
			}
			set
			{
				SiteBlock previousValue = this._SiteBlock1.Entity;
				if (((previousValue != value) 
							|| (this._SiteBlock1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SiteBlock1.Entity = null;
						previousValue.Banner_Block_Articles.Remove(this);
					}
					this._SiteBlock1.Entity = value;
					if ((value != null))
					{
						value.Banner_Block_Articles.Add(this);
						this._LINKED_ITEM_ID = value.Id;
					}
					else
					{
						this._LINKED_ITEM_ID = default(int);
					}
					this.SendPropertyChanged("SiteBlock");
				}
			}
		}
		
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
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
		
		public string RemovingInstruction
		{
			get
			{
				// A null or empty cache triggers a build; after that the same text is returned
				// until SaveRemovingInstruction runs again, even if the keys change meanwhile.
				if (String.IsNullOrEmpty(this._removingInstruction))
				{
					this.SaveRemovingInstruction();
				}
				return this._removingInstruction;
			}
		}
		
		public void SaveRemovingInstruction()
		{
			// With keys 12 and 7 the text ends "@linkId = 49, @itemId = 12, @linkedItemId = 7",
			// and the delete matches rows for link 49 with the two ids in either left/right order.
			this._removingInstruction = String.Format("EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 49, this.ITEM_ID, this.LINKED_ITEM_ID);
		}
	}
