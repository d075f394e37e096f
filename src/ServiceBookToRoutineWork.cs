/*
 * Maps one row of the LINK_21 table, pairing a ServiceBook with a TORoutineWork through the two
 * key columns, and raises change events for LINQ to SQL. The ServiceBook setter moves this row
 * between ServiceBookToRoutineWorks collections and copies the Id into ITEM_ID. The TORoutineWork
 * setter only swaps the reference and copies the Id. RemovingInstruction lazily builds and caches
 * an sp_executesql delete command from the current keys.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using DataLayer;

[Table(Name = "dbo.LINK_21")]
public class ServiceBookToRoutineWork : INotifyPropertyChanging, INotifyPropertyChanged
{
    /// <summary>
    /// One shared instance is passed on every PropertyChanging raise; its empty name names no
    /// particular property.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
    /// <summary>
    /// The key fields are also written by the association setters, so each holds the related
    /// entity's Id, or 0 once that entity is cleared.
    /// </summary>
    private int _ITEM_ID;
    private int _LINKED_ITEM_ID;
    private EntityRef<ServiceBook> _ServiceBook1;
    private EntityRef<TORoutineWork> _TORoutineWork1;
    private string _removingInstruction;
    #region Свойства

    /// <summary>
    /// Both key columns carry IsPrimaryKey, so the pair forms the composite key of a link row.
    /// </summary>
    [Column(Name = "ITEM_ID", Storage = "_ITEM_ID", DbType = "Decimal(18,0) NOT NULL", IsPrimaryKey = true)]
    public int ServiceBook_ID
    {
        get { return _ITEM_ID; }
        set
        {
            // Assigning the current value returns without raising either event.
            if (_ITEM_ID != value)
            {
                SendPropertyChanging();
                _ITEM_ID = value;
                SendPropertyChanged("ServiceBook_ID");
            }
        }
    }
    [Column(Name = "LINKED_ITEM_ID", Storage = "_LINKED_ITEM_ID", DbType = "Decimal(18,0) NOT NULL", IsPrimaryKey = true)]
    public int TORoutineWork_ID
    {
        get { return _LINKED_ITEM_ID; }
        set
        {
            if (_LINKED_ITEM_ID != value)
            {
                SendPropertyChanging();
                _LINKED_ITEM_ID = value;
                SendPropertyChanged("TORoutineWork_ID");
            }
        }
    }

    #endregion

    #region Ассоциации

    [Association(Name = "ServiceBook_21", Storage = "_ServiceBook1", ThisKey = "ServiceBook_ID", OtherKey = "Id", IsForeignKey = true)]
    public ServiceBook ServiceBook
    {
        get { return _ServiceBook1.Entity; }
        set
        {
            // The HasLoadedOrAssignedValue test lets the first assignment run even when it equals
            // the current entity, so the reference becomes marked as assigned.
            if (_ServiceBook1.Entity != value || !_ServiceBook1.HasLoadedOrAssignedValue)
            {
                SendPropertyChanging();
                var previousValue = _ServiceBook1.Entity;
                if (previousValue != null)
                {
                    // The reference is cleared before Remove, so during the removal this row no
                    // longer points at the old ServiceBook.
                    _ServiceBook1.Entity = null;
                    previousValue.ServiceBookToRoutineWorks.Remove(this);
                }
                _ServiceBook1.Entity = value;
                if (value != null)
                {
                    value.ServiceBookToRoutineWorks.Add(this);
                    // Example: assigning a ServiceBook with Id 4 adds this row to its
                    // ServiceBookToRoutineWorks and sets ITEM_ID to 4; null sets it to 0.
                    _ITEM_ID = value.Id;
                }
                else
                    _ITEM_ID = 0;
                SendPropertyChanged("ServiceBook");
            }
        }
    }

    [Association(Name = "TORoutineWork_21", Storage = "_TORoutineWork1", ThisKey = "TORoutineWork_ID", OtherKey = "Id", IsForeignKey = true)]
    public TORoutineWork TORoutineWork
    {
        get { return _TORoutineWork1.Entity; }
        set
        {
            // Unlike the ServiceBook setter, this one updates no collection on either
            // TORoutineWork, and it has no HasLoadedOrAssignedValue test, so assigning the current
            // entity does nothing.
            if (this._TORoutineWork1.Entity != value)
            {
                SendPropertyChanging();
                this._TORoutineWork1.Entity = value;
                // Example: a TORoutineWork with Id 12 sets LINKED_ITEM_ID to 12; null sets it to
                // 0.
                this._LINKED_ITEM_ID = value != null ? value.Id : 0;
                SendPropertyChanged("TORoutineWork");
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
    
    public ServiceBookToRoutineWork()
    {
        _ServiceBook1 = default(EntityRef<ServiceBook>);
        _TORoutineWork1 = default(EntityRef<TORoutineWork>);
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
        // The delete matches link 21 in either direction; with keys 4 and 12 it removes the rows
        // holding 4 and 12 as l_item_id and r_item_id in either order.
        _removingInstruction =
            $"EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {21}, @itemId = {ITEM_ID}, @linkedItemId = {LINKED_ITEM_ID}";
    }

    #endregion
}
