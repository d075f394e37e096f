/*
 * Maps one row of the LINK_19 table, pairing an Action with an ActionsCategory through the two key
 * columns, and raises change events for LINQ to SQL. The association setters keep both sides in
 * step: they move this row between the related entities' ActionToCategories collections and copy
 * the chosen entity's Id into the matching key field. RemovingInstruction builds an sp_executesql
 * delete command from the current key values on first read and caches it; SaveRemovingInstruction
 * rebuilds it on demand.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

[Table(Name = "dbo.LINK_19")]
public class ActionToCategory : INotifyPropertyChanging, INotifyPropertyChanged
{
    /// <summary>
    /// One shared instance is passed on every PropertyChanging raise; its empty name names no
    /// particular property.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
    /// <summary>
    /// The two key fields are also written directly by the association setters, so each holds the
    /// related entity's Id, or 0 after that entity is cleared.
    /// </summary>
    private int _ITEM_ID;
    private int _LINKED_ITEM_ID;
    private EntityRef<Action> _Action1;
    private EntityRef<ActionsCategory> _ActionsCategory1;
    /// <summary>
    /// Null until RemovingInstruction or SaveRemovingInstruction fills it.
    /// </summary>
    private string _removingInstruction;
    #region Свойства

    /// <summary>
    /// Both key columns carry IsPrimaryKey, so the pair forms the composite key of a link row.
    /// </summary>
    [Column(Name = "ITEM_ID", Storage = "_ITEM_ID", DbType = "Decimal(18,0) NOT NULL", IsPrimaryKey = true)]
    public int Action_ID
    {
        get { return _ITEM_ID; }
        set
        {
            // Assigning the current value returns without raising either event.
            if (_ITEM_ID != value)
            {
                SendPropertyChanging();
                _ITEM_ID = value;
                SendPropertyChanged("Action_ID");
            }
        }
    }
    [Column(Name = "LINKED_ITEM_ID", Storage = "_LINKED_ITEM_ID", DbType = "Decimal(18,0) NOT NULL", IsPrimaryKey = true)]
    public int ActionsCategory_ID
    {
        get { return _LINKED_ITEM_ID; }
        set
        {
            if (_LINKED_ITEM_ID != value)
            {
                SendPropertyChanging();
                _LINKED_ITEM_ID = value;
                SendPropertyChanged("ActionsCategory_ID");
            }
        }
    }

    #endregion

    #region Ассоциации

    [Association(Name = "Action_19", Storage = "_Action1", ThisKey = "Action_ID", OtherKey = "Id", IsForeignKey = true)]
    public Action Action
    {
        get { return _Action1.Entity; }
        set
        {
            // The HasLoadedOrAssignedValue test lets the first assignment run even when it equals
            // the current (default) entity, so the reference becomes marked as assigned.
            if (_Action1.Entity != value || !_Action1.HasLoadedOrAssignedValue)
            {
                SendPropertyChanging();
                var previousValue = _Action1.Entity;
                if (previousValue != null)
                {
                    // The reference is cleared before Remove, so during the removal this row no
                    // longer points at the old Action.
                    _Action1.Entity = null;
                    previousValue.ActionToCategories.Remove(this);
                }
                _Action1.Entity = value;
                if (value != null)
                {
                    value.ActionToCategories.Add(this);
                    // Example: assigning an Action with Id 7 adds this row to its
                    // ActionToCategories and sets the key to 7; assigning null sets it to 0.
                    _ITEM_ID = value.Id;
                }
                else
                    _ITEM_ID = 0;
                SendPropertyChanged("Action");
            }
        }
    }

    [Association(Name = "ActionsCategory_19", Storage = "_ActionsCategory1", ThisKey = "ActionsCategory_ID", OtherKey = "Id", IsForeignKey = true)]
    public ActionsCategory ActionsCategory
    {
        get { return _ActionsCategory1.Entity; }
        set
        {
            // Same steps as the Action setter, applied to the category side and the LINKED_ITEM_ID
            // key.
            if (_ActionsCategory1.Entity != value || !_ActionsCategory1.HasLoadedOrAssignedValue)
            {
                SendPropertyChanging();
                var previousValue = _ActionsCategory1.Entity;
                if (previousValue != null)
                {
                    _ActionsCategory1.Entity = null;
                    previousValue.ActionToCategories.Remove(this);
                }
                _ActionsCategory1.Entity = value;
                if (value != null)
                {
                    value.ActionToCategories.Add(this);
                    _LINKED_ITEM_ID = value.Id;
                }
                else
                    _LINKED_ITEM_ID = 0;
                SendPropertyChanged("ActionsCategory");
            }
        }
    }

    #endregion
    #region INotifyPropertyChanged

    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void SendPropertyChanging()
    {
        if (PropertyChanging != null)
            PropertyChanging(this, emptyChangingEventArgs);
    }
    protected virtual void SendPropertyChanged(string propertyName)
    {
        if (PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    #region Конструктор
    
    public ActionToCategory()
    {
        _Action1 = default(EntityRef<Action>);
        _ActionsCategory1 = default(EntityRef<ActionsCategory>);
    }

    #endregion

    #region Специфичные свойства, подставляющиеся в ссылки UI

    /// <summary>
    /// Both keys are returned widened to decimal, matching the Decimal(18,0) column type.
    /// </summary>
    public decimal ITEM_ID => _ITEM_ID;

    public decimal LINKED_ITEM_ID => _LINKED_ITEM_ID;

    public string RemovingInstruction
    {
        get
        {
            // Built only on first read, so later key changes are not reflected until
            // SaveRemovingInstruction is called again.
            if (string.IsNullOrEmpty(_removingInstruction))
            {
                SaveRemovingInstruction();
            }

            return _removingInstruction;
        }
    }

    public void SaveRemovingInstruction()
    {
        // The delete matches link 19 in either direction; with keys 5 and 8 it removes the rows
        // holding 5 and 8 as l_item_id and r_item_id in either order.
        _removingInstruction = 
            $"EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {19}, @itemId = {ITEM_ID}, @linkedItemId = {LINKED_ITEM_ID}";
    }

    #endregion
}
