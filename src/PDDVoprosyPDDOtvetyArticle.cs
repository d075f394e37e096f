/*
 * Maps one row of the dbo.LINK_54 link table for LINQ to SQL. It pairs a question ID in ITEM_ID
 * with an answer ID in LINKED_ITEM_ID, and the two together form the primary key. The PddQuestion
 * and PddAnswer references write those same key fields and move this object between the two
 * entities' PDDVoprosyPDDOtvetyArticles collections, while the ID properties change the keys
 * alone. Each change raises PropertyChanging before the write and PropertyChanged after it.
 * RemovingInstruction turns the current key pair into an sp_executesql delete against item_to_item
 * for link id 54.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using DataLayer;

[Table(Name="dbo.LINK_54")]
public partial class PDDVoprosyPDDOtvetyArticle : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// A single shared args object with an empty property name, so PropertyChanging handlers never
	/// learn which property is about to change.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _ITEM_ID;
	
	private int _LINKED_ITEM_ID;
	
	private EntityRef<PddQuestion> _PddQuestion1;
	
	private EntityRef<PddAnswer> _PddAnswer1;
	
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnCreated();
	partial void OnPddQuestion_IDChanging(int value);
	partial void OnPddQuestion_IDChanged();
	partial void OnPddAnswer_IDChanging(int value);
	partial void OnPddAnswer_IDChanged();
	#endregion
	
	public PDDVoprosyPDDOtvetyArticle()
	{
		this._PddQuestion1 = default(EntityRef<PddQuestion>);
		this._PddAnswer1 = default(EntityRef<PddAnswer>);
		OnCreated();
	}
	
	/// <summary>
	/// The column is Decimal(18,0) in the database but held as int here, and the ITEM_ID property
	/// further down hands it back as decimal.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int PddQuestion_ID
	{
		get
		{
			return this._ITEM_ID;
		}
		set
		{
			// The EntityRef is left alone, so after this setter PddQuestion can still point at an
			// entity whose Id differs from the new key.
			if ((this._ITEM_ID != value))
			{
				this.OnPddQuestion_IDChanging(value);
				this.SendPropertyChanging();
				this._ITEM_ID = value;
				this.SendPropertyChanged("PddQuestion_ID");
				this.OnPddQuestion_IDChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public int PddAnswer_ID
	{
		get
		{
			return this._LINKED_ITEM_ID;
		}
		set
		{
			if ((this._LINKED_ITEM_ID != value))
			{
				this.OnPddAnswer_IDChanging(value);
				this.SendPropertyChanging();
				this._LINKED_ITEM_ID = value;
				this.SendPropertyChanged("PddAnswer_ID");
				this.OnPddAnswer_IDChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PddQuestion_54", Storage="_PddQuestion1", ThisKey="PddQuestion_ID", OtherKey="Id", IsForeignKey=true)]
	public PddQuestion PddQuestion
	{
		get
		{
			return this._PddQuestion1.Entity;
		}
		set
		{
			PddQuestion previousValue = this._PddQuestion1.Entity;
			// A fresh EntityRef has no loaded or assigned value, so the first assignment runs the
			// body even when it repeats the current value, null included.
			if (((previousValue != value) 
						|| (this._PddQuestion1.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._PddQuestion1.Entity = null;
					previousValue.PDDVoprosyPDDOtvetyArticles.Remove(this);
				}
				this._PddQuestion1.Entity = value;
				if ((value != null))
				{
					value.PDDVoprosyPDDOtvetyArticles.Add(this);
					// The backing field is written directly, so the PddQuestion_ID hooks and its
					// change event do not fire; detaching below leaves ITEM_ID at 0.
					this._ITEM_ID = value.Id;
				}
				else
				{
					this._ITEM_ID = default(int);
				}
				this.SendPropertyChanged("PddQuestion");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PddAnswer_54", Storage="_PddAnswer1", ThisKey="PddAnswer_ID", OtherKey="Id", IsForeignKey=true)]
	public PddAnswer PddAnswer
	{
		get
		{
			return this._PddAnswer1.Entity;
		}
		set
		{
			// PddAnswer_ID and the answer's links follow the reference, as for the question.
			PddAnswer previousValue = this._PddAnswer1.Entity;
			// There is no HasLoadedOrAssignedValue test here, unlike the question setter, so
			// assigning null to a fresh object does nothing.
			if ((previousValue != value))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._PddAnswer1.Entity = null;
					previousValue.PDDVoprosyPDDOtvetyArticles.Remove(this);
				}
				this._PddAnswer1.Entity = value;
				if ((value != null))
				{
					value.PDDVoprosyPDDOtvetyArticles.Add(this);
				}
				this._LINKED_ITEM_ID = value != null ? value.Id : 0;
				this.SendPropertyChanged("PddAnswer");
			}
		}
	}

    public decimal ITEM_ID
    {
        get { return _ITEM_ID; }
    }

    public decimal LINKED_ITEM_ID
    {
        get { return _LINKED_ITEM_ID; }
    }

    private string _removingInstruction;
    public string RemovingInstruction
    {
        get
        {
            // The string is built on first read only, and the cached value keeps the IDs it was
            // made from until SaveRemovingInstruction runs again.
            if (string.IsNullOrEmpty(_removingInstruction)) SaveRemovingInstruction();

            return _removingInstruction;
        }
    }

    public void SaveRemovingInstruction()
    {
        // With ITEM_ID 7 and LINKED_ITEM_ID 12 this ends in @linkId = 54, @itemId = 7,
        // @linkedItemId = 12, and the delete matches rows holding that pair in either column
        // order.
        _removingInstruction =
            string.Format(
                "EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}",
                54, ITEM_ID, LINKED_ITEM_ID);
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
	
	/// <summary>
	/// Unlike the changing event, each call builds new args that carry the property name.
	/// </summary>
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
