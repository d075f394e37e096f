/*
 * Maps one row of dbo.LINK_44, linking a PhotoGallery to a Tag, with the gallery id and tag id
 * together forming the key. The PhotoGallery setter keeps the gallery's PhotoGalleryToTags
 * collection and ITEM_ID in step. The Tag setter only stores the tag and its id in LINKED_ITEM_ID.
 * RemovingInstruction supplies cached delete text for link 44.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_44")]
	public class PhotoGalleryToTag : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One empty-name changing argument shared by every instance and every setter.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _ITEM_ID;
		
		private int _LINKED_ITEM_ID;
		
		private System.Data.Linq.EntityRef<PhotoGallery> _PhotoGallery1;
		
		private System.Data.Linq.EntityRef<Tag> _Tag1;
		
		private string _removingInstruction;

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		public PhotoGalleryToTag()
		{
			this._PhotoGallery1 = default(System.Data.Linq.EntityRef<PhotoGallery>);
			this._Tag1 = default(System.Data.Linq.EntityRef<Tag>);
		}
		
		/// <summary>
		/// Gallery id column; together with Tag_ID it forms the primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ITEM_ID", Name="ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int PhotoGallery_ID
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
					this.SendPropertyChanged("PhotoGallery_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LINKED_ITEM_ID", Name="LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int Tag_ID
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
					this.SendPropertyChanged("Tag_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PhotoGallery_44", Storage="_PhotoGallery1", ThisKey="PhotoGallery_ID", OtherKey="Id", IsForeignKey=true)]
		public PhotoGallery PhotoGallery
		{
			get
			{
				return this._PhotoGallery1.Entity;
			}
			set
			{
				PhotoGallery previousValue = this._PhotoGallery1.Entity;
				// Also proceeds when the reference was never loaded or assigned, so a first
				// assignment of null still resets ITEM_ID to 0.
				if (((previousValue != value) 
							|| (this._PhotoGallery1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PhotoGallery1.Entity = null;
						// Clears the reference, then removes this row from the old gallery's
						// collection.
						previousValue.PhotoGalleryToTags.Remove(this);
					}
					this._PhotoGallery1.Entity = value;
					if ((value != null))
					{
						value.PhotoGalleryToTags.Add(this);
						// Adds this row to the new gallery's collection and copies its Id, e.g. 15
						// becomes PhotoGallery_ID 15.
						this._ITEM_ID = value.Id;
					}
					else
					{
						this._ITEM_ID = default(int);
					}
					this.SendPropertyChanged("PhotoGallery");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Tag_44", Storage="_Tag1", ThisKey="Tag_ID", OtherKey="Id", IsForeignKey=true)]
		public Tag Tag
		{
			get
			{
				return this._Tag1.Entity;
			}
			set
			{
				Tag previousValue = this._Tag1.Entity;
				// Proceeds only when the tag differs, so a first assignment of null on an
				// unassigned reference raises no events and leaves LINKED_ITEM_ID as it was.
				if ((previousValue != value))
				{
					this.SendPropertyChanging();
					this._Tag1.Entity = value;
					// A tag with Id 4 sets LINKED_ITEM_ID to 4; null sets it to 0. No Tag
					// collection is touched.
					this._LINKED_ITEM_ID = value != null ? value.Id : 0;
					this.SendPropertyChanged("Tag");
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
				// Builds the text on first read and then reuses it.
				if (String.IsNullOrEmpty(this._removingInstruction))
				{
					this.SaveRemovingInstruction();
				}
				return this._removingInstruction;
			}
		}
		
		public void SaveRemovingInstruction()
		{
			// Gallery 15 and tag 4 give "@linkId = 44, @itemId = 15, @linkedItemId = 4"; matches
			// the pair in either left/right order.
			this._removingInstruction = String.Format("EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 44, this.ITEM_ID, this.LINKED_ITEM_ID);
		}
	}
