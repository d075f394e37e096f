/*
 * Maps one row of a link table pairing a VideoGallery with a Tag, whose two integer key columns
 * together form the primary key. Assigning VideoGallery moves the link between galleries'
 * VideoGalleryToTags lists and copies the gallery's Id into _ITEM_ID; assigning Tag replaces the
 * reference and copies its Id into _LINKED_ITEM_ID. Each change raises PropertyChanging then
 * PropertyChanged, and RemovingInstruction caches an SQL batch deleting the pair from
 * item_to_item.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

[Table(Name = "dbo.LINK_52")]
public class VideoGalleryToTag : INotifyPropertyChanging, INotifyPropertyChanged
{
    /// <summary>
    /// Shared empty-name arguments reused by every PropertyChanging call.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

    private int _ITEM_ID;
    private int _LINKED_ITEM_ID;
    private EntityRef<VideoGallery> _VideoGallery1;
    private EntityRef<Tag> _Tag1;
    private string _removingInstruction;

    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

    public VideoGalleryToTag()
    {
        _VideoGallery1 = default(EntityRef<VideoGallery>);
        _Tag1 = default(EntityRef<Tag>);
    }

    [Column(Name = "ITEM_ID", Storage = "_ITEM_ID", DbType = "Decimal(18,0) NOT NULL", IsPrimaryKey = true)]
    public int VideoGallery_ID
    {
        get { return _ITEM_ID; }
        set
        {
            if (_ITEM_ID != value)
            {
                SendPropertyChanging();
                _ITEM_ID = value;
                SendPropertyChanged("VideoGallery_ID");
            }
        }
    }

    [Column(Name = "LINKED_ITEM_ID", Storage = "_LINKED_ITEM_ID", DbType = "Decimal(18,0) NOT NULL", IsPrimaryKey = true)]
    public int Tag_ID
    {
        get { return _LINKED_ITEM_ID; }
        set
        {
            if (_LINKED_ITEM_ID != value)
            {
                SendPropertyChanging();
                _LINKED_ITEM_ID = value;
                SendPropertyChanged("Tag_ID");
            }
        }
    }
    
    [Association(Name = "VideoGallery_52", Storage = "_VideoGallery1", ThisKey = "VideoGallery_ID", OtherKey = "Id", IsForeignKey = true)]
    public VideoGallery VideoGallery
    {
        get { return _VideoGallery1.Entity; }
        set
        {
            VideoGallery previous = _VideoGallery1.Entity;
            // Because a new instance has no assigned value, a first assignment of null still runs,
            // setting _ITEM_ID to 0.
            if (previous != value || !_VideoGallery1.HasLoadedOrAssignedValue)
            {
                SendPropertyChanging();
                if (previous != null)
                {
                    // Clearing first means a callback into this setter with null during the
                    // removal finds nothing to change.
                    _VideoGallery1.Entity = null;
                    previous.VideoGalleryToTags.Remove(this);
                }
                _VideoGallery1.Entity = value;
                if (value != null)
                {
                    value.VideoGalleryToTags.Add(this);
                    // The key is set through the field, so a gallery with Id 5 makes
                    // VideoGallery_ID 5 while only a VideoGallery event is raised.
                    _ITEM_ID = value.Id;
                }
                else
                {
                    _ITEM_ID = 0;
                }
                SendPropertyChanged("VideoGallery");
            }
        }
    }
    
    [Association(Name = "Tag_52", Storage = "_Tag1", ThisKey = "Tag_ID", OtherKey = "Id", IsForeignKey = true)]
    public Tag Tag
    {
        get { return _Tag1.Entity; }
        set
        {
            // Tag_ID follows the reference; any collection on Tag is left untouched.
            if (_Tag1.Entity != value)
            {
                // Only the current reference is compared, so assigning null to a new instance
                // raises no events.
                SendPropertyChanging();
                _Tag1.Entity = value;
                // A tag with Id 8 makes Tag_ID 8 without a Tag_ID event.
                _LINKED_ITEM_ID = value != null ? value.Id : 0;
                SendPropertyChanged("Tag");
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
            // The text is built once on first read; keys changed later are not reflected until
            // SaveRemovingInstruction runs again.
            if (string.IsNullOrEmpty(_removingInstruction)) SaveRemovingInstruction();
            return _removingInstruction;
        }
    }

    public void SaveRemovingInstruction()
    {
        // For keys 5 and 8 the batch ends @linkId = 52, @itemId = 5, @linkedItemId = 8, matching
        // the pair in either left/right column order.
        _removingInstruction = string.Format("EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 52, ITEM_ID, LINKED_ITEM_ID);
    }
}
