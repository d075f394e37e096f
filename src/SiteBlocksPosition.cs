/*
 * Maps rows of a content table to LINQ to SQL entity objects for a position that site blocks point
 * to, with change notification so a DataContext can track edits. Each typed setter skips equal
 * values, raises PropertyChanging, stores the field, then raises PropertyChanged. The SiteBlocks
 * collection keeps each child's Position in step through attach and detach callbacks. A new
 * instance starts visible, not archived, with a status looked up through a static context.
 * Decimal-typed properties at the end convert the numeric columns to and from the int and bool
 * properties.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using Quantumart.ZALTANIX.DataLayer;


[Table(Name = "dbo.CONTENT_338")]
public class SiteBlocksPosition : INotifyPropertyChanging, INotifyPropertyChanged
{
    public SiteBlocksPosition()
    {
        // The callbacks run as SiteBlocks are added to or removed from the set, so each child's
        // Position follows its membership.
        _SiteBlocks = new EntitySet<SiteBlock>(new Action<SiteBlock>(attach_SiteBlocks), new Action<SiteBlock>(detach_SiteBlocks));
        _StatusType = default(EntityRef<StatusType>);
        // Runs last because it assigns _StatusType.Entity, which needs the field set up on the
        // line before.
        OnCreated();
    }


    /// <summary>
    /// The database generates this identity, and AutoSync.OnInsert copies it back into Id after an
    /// insert.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id { get { return _Id; } set { if ((_Id != value)) { SendPropertyChanging(); _Id = value; SendPropertyChanged("Id"); } } }
    [Column(Name = "STATUS_TYPE_ID", Storage = "_StatusTypeId", DbType = "Decimal(18,0) NOT NULL")]
    public int StatusTypeId  { get { return _StatusTypeId; } set { if ((_StatusTypeId != value)) { SendPropertyChanging(); _StatusTypeId = value; SendPropertyChanged("StatusTypeId"); } } }
    [Column(Name = "VISIBLE", Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL")]
    public bool Visible { get { return _Visible; } set { if ((_Visible != value)) { SendPropertyChanging(); _Visible = value; SendPropertyChanged("Visible"); } } }
    [Column(Name = "ARCHIVE", Storage = "_Archive", DbType = "Decimal(18,0) NOT NULL")]
    public bool Archive { get { return _Archive; } set { if ((_Archive != value)) { SendPropertyChanging(); _Archive = value; SendPropertyChanged("Archive"); } } }
    [Column(Name = "CREATED", Storage = "_Created", DbType = "DateTime NOT NULL")]
    public DateTime Created  { get { return _Created; } set { if ((_Created != value)) { SendPropertyChanging(); _Created = value; SendPropertyChanged("Created"); } } }
    [Column(Name = "MODIFIED", Storage = "_Modified", DbType = "DateTime NOT NULL")]
    public DateTime Modified  { get { return _Modified; } set { if ((_Modified != value)) { SendPropertyChanging(); _Modified = value; SendPropertyChanged("Modified"); } } }
    [Column(Name = "LAST_MODIFIED_BY", Storage = "_LastModifiedBy", DbType = "Decimal(18,0) NOT NULL")]
    public int LastModifiedBy  { get { return _LastModifiedBy; } set { if ((_LastModifiedBy != value)) { SendPropertyChanging(); _LastModifiedBy = value; SendPropertyChanged("LastModifiedBy"); } } }
    [Column(Name = "[Title]", Storage = "_Title", DbType = "NVarChar(255)")]
    public string Title { get { return _Title; } set { if ((_Title != value)) { SendPropertyChanging(); _Title = value; SendPropertyChanged("Title"); } } }
    [Column(Name = "[Code]", Storage = "_Code", DbType = "NVarChar(255)")]
    public string Code { get { return _Code; } set { if ((_Code != value)) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } } }


    /// <summary>
    /// Joins this Id to each SiteBlock's Position_ID.
    /// </summary>
    [Association(Name = "Position_SiteBlock", Storage = "_SiteBlocks", ThisKey = "Id", OtherKey = "Position_ID")]
    public EntitySet<SiteBlock> SiteBlocks { get { return _SiteBlocks; } set { _SiteBlocks.Assign(value); } }

    /// <summary>
    /// The foreign key side of the link: StatusTypeId holds the key that is matched to
    /// StatusType.Id.
    /// </summary>
    [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
    public StatusType StatusType  { get { return _StatusType.Entity; } set { if ((_StatusType.Entity != value)) { SendPropertyChanging(); _StatusType.Entity = value; SendPropertyChanged("StatusType"); } } }


    
    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void SendPropertyChanging() { if (PropertyChanging != null) { PropertyChanging(this, emptyChangingEventArgs); } }
    protected virtual void SendPropertyChanged(String propertyName) { if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); } }
    /// <summary>
    /// One instance is shared by every changing event, with an empty property name.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    
    private int _Id;
    private int _StatusTypeId;
    private bool _Visible;
    private bool _Archive;
    private DateTime _Created;
    private DateTime _Modified;
    private int _LastModifiedBy;
    private string _Title;
    private string _Code;
    private System.Data.Linq.EntitySet<SiteBlock> _SiteBlocks;
    private EntityRef<StatusType> _StatusType;

    /// <summary>
    /// Raises changing on this position before the child is re-pointed, so the tracker records the
    /// edit.
    /// </summary>
    private void attach_SiteBlocks(SiteBlock entity)
    {
        this.SendPropertyChanging();
        entity.Position = this;
    }

    /// <summary>
    /// Clears the child's back-reference when it leaves the set.
    /// </summary>
    private void detach_SiteBlocks(SiteBlock entity)
    {
        this.SendPropertyChanging();
        entity.Position = null;
    }

    private void OnLoaded()
    {
    }

    /// <summary>
    /// Writes fields directly rather than through the setters, so no change events fire while the
    /// object is being built.
    /// </summary>
    private void OnCreated()
    {
        _Visible = true;
        _Archive = false;
        _StatusTypeId = Common.Consts.WephSiteStatusId;
        // Single throws if no status row, or more than one, has this id.
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }




    /// <summary>
    /// These decimal properties mirror the typed ones, and reads and writes pass through their
    /// setters, so change events still fire.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID
    {
        get => Id;
        // The cast drops any fraction, so 5.7 gives 5, and throws OverflowException when the value
        // is outside the int range.
        set => Id = (int)value;
    }

    [Column(Name = "MODIFIED")]
    public DateTime MODIFIED
    {
        get => Modified;
        set => Modified = value;
    }

    [Column(Name = "CREATED")]
    public DateTime CREATED
    {
        get => Created;
        set => Created = value;
    }

    [Column(Name = "ARCHIVE")]
    public decimal ARCHIVE
    {
        get => Archive ? 1 : 0;
        // Only exactly 1 maps to true, so 2 and 0.5 both give false.
        set => Archive = value == 1 ? true : false;
    }

    [Column(Name = "VISIBLE")]
    public decimal VISIBLE
    {
        get => Visible ? 1 : 0;
        // Same mapping as ARCHIVE: true is read as 1, and only a value of 1 sets Visible.
        set => Visible = value == 1 ? true : false;
    }
}
