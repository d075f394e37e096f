/*
 * Maps one row of a link table pairing a PddGame with a PddQuestion through two integer key
 * columns that together form the primary key. The PddGame setter moves the link between the old
 * and new game's GameToQuestions lists, while the PddQuestion setter only swaps the reference;
 * both copy the parent's Id into their key field and raise the change events. RemovingInstruction
 * caches an SQL batch deleting the pair from item_to_item.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using DataLayer;

[Table(Name = "dbo.LINK_56")]
public class GameToQuestion : INotifyPropertyChanging, INotifyPropertyChanged
{
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

    private int _ITEM_ID;
    private int _LINKED_ITEM_ID;
    private EntityRef<PddGame> _PddGame1;
    private EntityRef<PddQuestion> _PddQuestion1;
    private string _removingInstruction;

    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

    public GameToQuestion()
    {
        _PddGame1 = default(EntityRef<PddGame>);
        _PddQuestion1 = default(EntityRef<PddQuestion>);
    }

    [Column(Name = "ITEM_ID", Storage = "_ITEM_ID", DbType = "Decimal(18,0) NOT NULL", IsPrimaryKey = true)]
    public int PddGame_ID
    {
        get { return _ITEM_ID; }
        set
        {
            if (_ITEM_ID != value)
            {
                SendPropertyChanging();
                _ITEM_ID = value;
                SendPropertyChanged("PddGame_ID");
            }
        }
    }

    [Column(Name = "LINKED_ITEM_ID", Storage = "_LINKED_ITEM_ID", DbType = "Decimal(18,0) NOT NULL", IsPrimaryKey = true)]
    public int PddQuestion_ID
    {
        get { return _LINKED_ITEM_ID; }
        set
        {
            if (_LINKED_ITEM_ID != value)
            {
                SendPropertyChanging();
                _LINKED_ITEM_ID = value;
                SendPropertyChanged("PddQuestion_ID");
            }
        }
    }
    
    [Association(Name = "PddGame_56", Storage = "_PddGame1", ThisKey = "PddGame_ID", OtherKey = "Id", IsForeignKey = true)]
    public PddGame PddGame
    {
        get { return _PddGame1.Entity; }
        set
        {
            PddGame previous = _PddGame1.Entity;
            // The HasLoadedOrAssignedValue test lets a first assignment of null on a new instance
            // still run, zeroing _ITEM_ID and raising the events.
            if (previous != value || !_PddGame1.HasLoadedOrAssignedValue)
            {
                SendPropertyChanging();
                if (previous != null)
                {
                    // Clearing the reference before this link leaves the old list means a callback
                    // into this setter with null finds nothing left to change.
                    _PddGame1.Entity = null;
                    previous.GameToQuestions.Remove(this);
                }
                _PddGame1.Entity = value;
                if (value != null)
                {
                    value.GameToQuestions.Add(this);
                    // Writing the field skips the PddGame_ID setter, so only a PddGame event is
                    // raised; a game with Id 3 makes PddGame_ID 3.
                    _ITEM_ID = value.Id;
                }
                else
                {
                    _ITEM_ID = 0;
                }
                SendPropertyChanged("PddGame");
            }
        }
    }
    
    [Association(Name = "PddQuestion_56", Storage = "_PddQuestion1", ThisKey = "PddQuestion_ID", OtherKey = "Id", IsForeignKey = true)]
    public PddQuestion PddQuestion
    {
        get { return _PddQuestion1.Entity; }
        set
        {
            // PddQuestion_ID follows the reference.
            if (_PddQuestion1.Entity != value)
            {
                // This setter compares only the current reference, so assigning null to a new
                // instance does nothing, and it updates no list on PddQuestion.
                SendPropertyChanging();
                _PddQuestion1.Entity = value;
                // A question with Id 12 sets PddQuestion_ID to 12 without a PddQuestion_ID event;
                // null sets it to 0.
                _LINKED_ITEM_ID = value != null ? value.Id : 0;
                SendPropertyChanged("PddQuestion");
            }
        }
    }

    protected virtual void SendPropertyChanging()
    {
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
            // The text is cached after the first read; call SaveRemovingInstruction again once a
            // key changes, or the old pair is kept.
            if (string.IsNullOrEmpty(_removingInstruction)) SaveRemovingInstruction();
            return _removingInstruction;
        }
    }

    public void SaveRemovingInstruction()
    {
        // With keys 3 and 12 the batch ends @linkId = 56, @itemId = 3, @linkedItemId = 12, and the
        // delete matches the pair in either column order.
        _removingInstruction = string.Format("EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 56, ITEM_ID, LINKED_ITEM_ID);
    }
}
