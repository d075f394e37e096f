/*
 * Maps one row of a link table that pairs an OfficeService with a CarBrand, keeping the two
 * integer key columns in step with the two object references. Each association setter moves the
 * link from the old parent's CarBrand_OfficeService_Articles list to the new one's, writes the
 * matching key field and raises PropertyChanging and PropertyChanged. RemovingInstruction builds
 * and caches an SQL batch that deletes this pair from item_to_item.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using DataLayer;

[Table(Name = "dbo.LINK_50")]
public class CarBrand_OfficeService_Article : INotifyPropertyChanging, INotifyPropertyChanged
{
    /// <summary>
    /// One shared instance with an empty property name goes to every PropertyChanging call, so
    /// raising that event allocates nothing.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

    private int _ITEM_ID;
    private int _LINKED_ITEM_ID;
    private EntityRef<OfficeService> _OfficeService1;
    private EntityRef<CarBrand> _CarBrand1;
    private string _removingInstruction;

    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

    public CarBrand_OfficeService_Article()
    {
        _OfficeService1 = default(EntityRef<OfficeService>);
        _CarBrand1 = default(EntityRef<CarBrand>);
    }

    [Column(Name = "ITEM_ID", Storage = "_ITEM_ID", DbType = "Decimal(18,0) NOT NULL", IsPrimaryKey = true)]
    public int OfficeService_ID
    {
        get { return _ITEM_ID; }
        set
        {
            if (_ITEM_ID != value)
            {
                SendPropertyChanging();
                _ITEM_ID = value;
                SendPropertyChanged("OfficeService_ID");
            }
        }
    }

    [Column(Name = "LINKED_ITEM_ID", Storage = "_LINKED_ITEM_ID", DbType = "Decimal(18,0) NOT NULL", IsPrimaryKey = true)]
    public int CarBrand_ID
    {
        get { return _LINKED_ITEM_ID; }
        set
        {
            if (_LINKED_ITEM_ID != value)
            {
                SendPropertyChanging();
                _LINKED_ITEM_ID = value;
                SendPropertyChanged("CarBrand_ID");
            }
        }
    }
    
    [Association(Name = "OfficeService_50", Storage = "_OfficeService1", ThisKey = "OfficeService_ID", OtherKey = "Id", IsForeignKey = true)]
    public OfficeService OfficeService
    {
        get { return _OfficeService1.Entity; }
        set
        {
            OfficeService previous = _OfficeService1.Entity;
            // A new instance has no loaded or assigned value, so even a first assignment of null
            // runs this block, setting _ITEM_ID to 0 and raising both events.
            if (previous != value || !_OfficeService1.HasLoadedOrAssignedValue)
            {
                SendPropertyChanging();
                if (previous != null)
                {
                    // The reference is cleared before this link leaves the old list, so if that
                    // removal calls back into this setter with null, the test above finds nothing
                    // to change.
                    _OfficeService1.Entity = null;
                    previous.CarBrand_OfficeService_Articles.Remove(this);
                }
                _OfficeService1.Entity = value;
                if (value != null)
                {
                    value.CarBrand_OfficeService_Articles.Add(this);
                    // The key is written to the field, not through OfficeService_ID, so a service
                    // with Id 7 makes OfficeService_ID 7 while only an OfficeService event is
                    // raised.
                    _ITEM_ID = value.Id;
                }
                else
                {
                    _ITEM_ID = 0;
                }
                SendPropertyChanged("OfficeService");
            }
        }
    }
    
    [Association(Name = "CarBrand_50", Storage = "_CarBrand1", ThisKey = "CarBrand_ID", OtherKey = "Id", IsForeignKey = true)]
    public CarBrand CarBrand
    {
        get { return _CarBrand1.Entity; }
        set
        {
            CarBrand previous = _CarBrand1.Entity;
            if (previous != value || !_CarBrand1.HasLoadedOrAssignedValue)
            {
                SendPropertyChanging();
                if (previous != null)
                {
                    _CarBrand1.Entity = null;
                    previous.CarBrand_OfficeService_Articles.Remove(this);
                }
                _CarBrand1.Entity = value;
                if (value != null)
                {
                    value.CarBrand_OfficeService_Articles.Add(this);
                    _LINKED_ITEM_ID = value.Id;
                }
                else
                {
                    _LINKED_ITEM_ID = 0;
                }
                SendPropertyChanged("CarBrand");
            }
        }
    }

    protected virtual void SendPropertyChanging()
    {
        // Copying the delegate first means a listener that unsubscribes after the null test cannot
        // leave a null delegate to be called.
        PropertyChangingEventHandler handler = PropertyChanging;
        if (handler != null)
        {
            handler(this, emptyChangingEventArgs);
        }
    }

    protected virtual void SendPropertyChanged(string propertyName)
    {
        PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
        {
            handler(this, new PropertyChangedEventArgs(propertyName));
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

    public string RemovingInstruction
    {
        get
        {
            // The text is built on first read and then reused, so after either key changes
            // SaveRemovingInstruction must be called again to refresh it.
            if (string.IsNullOrEmpty(_removingInstruction)) SaveRemovingInstruction();
            return _removingInstruction;
        }
    }

    public void SaveRemovingInstruction()
    {
        // For keys 7 and 12 the batch ends with @linkId = 50, @itemId = 7, @linkedItemId = 12, the
        // same 50 as in the table name; the WHERE clause matches the pair in either left/right
        // order.
        _removingInstruction = string.Format("EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 50, ITEM_ID, LINKED_ITEM_ID);
    }
}
