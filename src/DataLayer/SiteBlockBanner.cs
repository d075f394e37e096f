/*
 * Maps one row of a content table to a LINQ to SQL entity that reports its own edits so the
 * DataContext can track them. Each scalar column sits in a private field, and each setter raises
 * PropertyChanging before the write and PropertyChanged after it, but only when the value actually
 * differs. Banners link to site blocks through Banner_Block_Article rows. The EntitySet keeps each
 * link's back-reference in step, and SiteBlocks wraps that set in a selector whose add and remove
 * callbacks create or delete link rows and stamp Modified. Further members give uppercase column
 * aliases, lazily cached file URLs and directories, and a lookup of banners from a cache key; the
 * constructor and several of these members read the shared LinqHelper.Context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using Common;
using Quantumart.ZALTANIX.DataLayer;

namespace DataLayer
{
    /// <summary>
    /// Binds the class to its table; each Column attribute below names the column and the private
    /// field LINQ to SQL reads and writes directly, bypassing the setters on materialization.
    /// </summary>
    [Table(Name = "dbo.CONTENT_340")]
    public class SiteBlockBanner : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Filled by the database identity column; AutoSync.OnInsert copies the generated key back
        /// into this field after an insert is submitted.
        /// </summary>
        private int _Id;
        private int _StatusTypeId;
        private bool _Visible;
        private bool _Archive;
        private System.DateTime _Created;
        private System.DateTime _Modified;
        private int _LastModifiedBy;
        private string _Title;
        private string _Image;
        private string _Link;
        private bool? _Destination;
        private string _Flash;
        private int? _Width;
        private int? _Height;
        private string _Script;
        private string _ImageTitle;
        private int? _Order;
        private string _RedirectParam;
        private bool? _NoIndex;
        private bool? _OnlyAuthorized;
        /// <summary>
        /// Link rows to site blocks, populated through the association declared on
        /// Banner_Block_Articles.
        /// </summary>
        private EntitySet<Banner_Block_Article> _Banner_Block_Articles;
        private EntityRef<StatusType> _StatusType;

        public SiteBlockBanner()
        {
            // The attach and detach delegates run whenever a link enters or leaves this set, so
            // each link's SiteBlockBanner reference follows its membership.
            _Banner_Block_Articles = new EntitySet<Banner_Block_Article>(attach_Banner_Block_Articles, detach_Banner_Block_Articles);
            // An empty reference, so StatusType reads as null until OnCreated or the context
            // assigns an entity.
            _StatusType = default(EntityRef<StatusType>);
            // Must run after both association fields exist, because OnCreated writes into
            // _StatusType.
            OnCreated();
        }

        [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The equality guard means assigning the current value raises no events, so the
                // change tracker does not treat the entity as modified.
                if (_Id != value)
                {
                    SendPropertyChanging();
                    _Id = value;
                    SendPropertyChanged("Id");
                }
            }
        }

        [Column(Name = "STATUS_TYPE_ID", Storage = "_StatusTypeId", DbType = "Decimal(18,0) NOT NULL")]
        public int StatusTypeId
        {
            get { return _StatusTypeId; }
            set
            {
                if (_StatusTypeId != value)
                {
                    SendPropertyChanging();
                    _StatusTypeId = value;
                    SendPropertyChanged("StatusTypeId");
                }
            }
        }

        /// <summary>
        /// The column is a decimal in the database but a bool here; LINQ to SQL converts between
        /// them when reading and writing.
        /// </summary>
        [Column(Name = "VISIBLE", Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL")]
        public bool Visible
        {
            get { return _Visible; }
            set
            {
                if (_Visible != value)
                {
                    SendPropertyChanging();
                    _Visible = value;
                    SendPropertyChanged("Visible");
                }
            }
        }

        [Column(Name = "ARCHIVE", Storage = "_Archive", DbType = "Decimal(18,0) NOT NULL")]
        public bool Archive
        {
            get { return _Archive; }
            set
            {
                if (_Archive != value)
                {
                    SendPropertyChanging();
                    _Archive = value;
                    SendPropertyChanged("Archive");
                }
            }
        }

        [Column(Name = "CREATED", Storage = "_Created", DbType = "DateTime NOT NULL")]
        public System.DateTime Created
        {
            get { return _Created; }
            set
            {
                if (_Created != value)
                {
                    SendPropertyChanging();
                    _Created = value;
                    SendPropertyChanged("Created");
                }
            }
        }

        [Column(Name = "MODIFIED", Storage = "_Modified", DbType = "DateTime NOT NULL")]
        public System.DateTime Modified
        {
            get { return _Modified; }
            set
            {
                if (_Modified != value)
                {
                    SendPropertyChanging();
                    _Modified = value;
                    SendPropertyChanged("Modified");
                }
            }
        }

        [Column(Name = "LAST_MODIFIED_BY", Storage = "_LastModifiedBy", DbType = "Decimal(18,0) NOT NULL")]
        public int LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set
            {
                if (_LastModifiedBy != value)
                {
                    SendPropertyChanging();
                    _LastModifiedBy = value;
                    SendPropertyChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Square brackets quote the column name in generated SQL, needed where a name such as
        /// Order is a reserved word.
        /// </summary>
        [Column(Name = "[Title]", Storage = "_Title", DbType = "NVarChar(255)")]
        public string Title
        {
            get { return _Title; }
            set
            {
                if (_Title != value)
                {
                    SendPropertyChanging();
                    _Title = value;
                    SendPropertyChanged("Title");
                }
            }
        }

        [Column(Name = "[Image]", Storage = "_Image", DbType = "NVarChar(255)")]
        public string Image
        {
            get { return _Image; }
            set
            {
                if (_Image != value)
                {
                    SendPropertyChanging();
                    _Image = value;
                    SendPropertyChanged("Image");
                }
            }
        }

        [Column(Name = "[Link]", Storage = "_Link", DbType = "NVarChar(255)")]
        public string Link
        {
            get { return _Link; }
            set
            {
                if (_Link != value)
                {
                    SendPropertyChanging();
                    _Link = value;
                    SendPropertyChanged("Link");
                }
            }
        }

        /// <summary>
        /// Nullable column mapped to bool?, where null stands for no stored value.
        /// </summary>
        [Column(Name = "[Destination]", Storage = "_Destination", DbType = "Decimal(18,0)")]
        public bool? Destination
        {
            get { return _Destination; }
            set
            {
                // Lifted comparison on nullables: null against null counts as equal, while null
                // against false counts as a change.
                if (_Destination != value)
                {
                    SendPropertyChanging();
                    _Destination = value;
                    SendPropertyChanged("Destination");
                }
            }
        }

        [Column(Name = "[Flash]", Storage = "_Flash", DbType = "NVarChar(255)")]
        public string Flash
        {
            get { return _Flash; }
            set
            {
                if (_Flash != value)
                {
                    SendPropertyChanging();
                    _Flash = value;
                    SendPropertyChanged("Flash");
                }
            }
        }

        [Column(Name = "[Width]", Storage = "_Width", DbType = "Decimal(38,0)")]
        public int? Width
        {
            get { return _Width; }
            set
            {
                if (_Width != value)
                {
                    SendPropertyChanging();
                    _Width = value;
                    SendPropertyChanged("Width");
                }
            }
        }

        [Column(Name = "[Height]", Storage = "_Height", DbType = "Decimal(38,0)")]
        public int? Height
        {
            get { return _Height; }
            set
            {
                if (_Height != value)
                {
                    SendPropertyChanging();
                    _Height = value;
                    SendPropertyChanged("Height");
                }
            }
        }

        /// <summary>
        /// NText values cannot be compared in SQL, so this column is left out of the optimistic
        /// concurrency check LINQ to SQL adds to its UPDATE and DELETE statements.
        /// </summary>
        [Column(Name = "[Script]", Storage = "_Script", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
        public string Script
        {
            get { return _Script; }
            set
            {
                if (_Script != value)
                {
                    SendPropertyChanging();
                    _Script = value;
                    SendPropertyChanged("Script");
                }
            }
        }

        [Column(Name = "[ImageTitle]", Storage = "_ImageTitle", DbType = "NVarChar(255)")]
        public string ImageTitle
        {
            get { return _ImageTitle; }
            set
            {
                if (_ImageTitle != value)
                {
                    SendPropertyChanging();
                    _ImageTitle = value;
                    SendPropertyChanged("ImageTitle");
                }
            }
        }

        [Column(Name = "[Order]", Storage = "_Order", DbType = "Decimal(38,0)")]
        public int? Order
        {
            get { return _Order; }
            set
            {
                if (_Order != value)
                {
                    SendPropertyChanging();
                    _Order = value;
                    SendPropertyChanged("Order");
                }
            }
        }

        [Column(Name = "[RedirectParam]", Storage = "_RedirectParam", DbType = "NVarChar(255)")]
        public string RedirectParam
        {
            get { return _RedirectParam; }
            set
            {
                if (_RedirectParam != value)
                {
                    SendPropertyChanging();
                    _RedirectParam = value;
                    SendPropertyChanged("RedirectParam");
                }
            }
        }

        [Column(Name = "[NoIndex]", Storage = "_NoIndex", DbType = "Decimal(18,0)")]
        public bool? NoIndex
        {
            get { return _NoIndex; }
            set
            {
                if (_NoIndex != value)
                {
                    SendPropertyChanging();
                    _NoIndex = value;
                    SendPropertyChanged("NoIndex");
                }
            }
        }

        [Column(Name = "[OnlyAuthorized]", Storage = "_OnlyAuthorized", DbType = "Decimal(18,0)")]
        public bool? OnlyAuthorized
        {
            get { return _OnlyAuthorized; }
            set
            {
                if (_OnlyAuthorized != value)
                {
                    SendPropertyChanging();
                    _OnlyAuthorized = value;
                    SendPropertyChanged("OnlyAuthorized");
                }
            }
        }

        /// <summary>
        /// One-to-many link: this banner's Id is matched against each link row's
        /// SiteBlockBanner_ID.
        /// </summary>
        [Association(Name = "SiteBlockBanner_49", Storage = "_Banner_Block_Articles", ThisKey = "Id", OtherKey = "SiteBlockBanner_ID")]
        public EntitySet<Banner_Block_Article> Banner_Block_Articles
        {
            get { return _Banner_Block_Articles; }
            // Assign replaces the set's contents rather than the set object, so detach and attach
            // fire for the items removed and added.
            set { _Banner_Block_Articles.Assign(value); }
        }

        /// <summary>
        /// IsForeignKey marks StatusTypeId on this row as the key that points at a StatusType's Id.
        /// </summary>
        [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
        public StatusType StatusType
        {
            get
            {
                return _StatusType.Entity;
            }
            set
            {
                // Compares entity references, so a different object with the same key still counts
                // as a change.
                if (_StatusType.Entity != value)
                {
                    SendPropertyChanging();
                    _StatusType.Entity = value;
                    SendPropertyChanged("StatusType");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes one shared argument object with an empty property name, so listeners learn only
        /// that some property is about to change; for the change tracker that notice is enough to
        /// keep the original values.
        /// </summary>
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

        /// <summary>
        /// Called by the EntitySet when a link is added; raising PropertyChanging first lets the
        /// tracker notice the change before the back-reference is set.
        /// </summary>
        private void attach_Banner_Block_Articles(Banner_Block_Article entity)
        {
            SendPropertyChanging();
            entity.SiteBlockBanner = this;
        }

        private void detach_Banner_Block_Articles(Banner_Block_Article entity)
        {
            SendPropertyChanging();
            entity.SiteBlockBanner = null;
        }

        /// <summary>
        /// Built on the first read of SiteBlocks and reused on every later read.
        /// </summary>
        private ListSelector<Banner_Block_Article, SiteBlock> _SiteBlocks = null;

        public ListSelector<Banner_Block_Article, SiteBlock> SiteBlocks
        {
            get
            {
                // Wraps a binding list over the link rows, projecting each link to its SiteBlock;
                // the two lambdas below are the add and remove callbacks the selector invokes.
                if (_SiteBlocks == null)
                    _SiteBlocks = Banner_Block_Articles.GetNewBindingList().AsListSelector<Banner_Block_Article, SiteBlock>(od => od.SiteBlock,
                        (ods, p) =>
                        {
                            // Add callback: a link is created only when none in the list already
                            // points at p.Id, so adding block 5 twice leaves a single link to
                            // block 5.
                            IEnumerable<Banner_Block_Article> script = ods.Where(od => od.SiteBlock_ID == p.Id);
                            if (script.Count() == 0)
                            {
                                Modified = System.DateTime.Now;
                                // The new link carries this banner's current Id and the block
                                // reference, and is added to the bound list.
                                ods.Add(new Banner_Block_Article() { SiteBlockBanner_ID = Id, SiteBlock = p });
                            }
                        },
                        (ods, p) =>
                        {
                            // Remove callback: does nothing when no link in the list points at the
                            // block.
                            IEnumerable<Banner_Block_Article> scripts = ods.Where(od => od.SiteBlock_ID == p.Id);
                            if (scripts.Count() > 0)
                            {
                                Modified = System.DateTime.Now;
                                // Single throws if more than one link in the list points at the
                                // same block.
                                Banner_Block_Article script = scripts.Single();
                                // Deletion is queued on the shared context first, then
                                // SaveRemovingInstruction is called on the link, then the link
                                // leaves the bound list.
                                LinqHelper.Context.Banner_Block_Articles.DeleteOnSubmit(script);
                                script.SaveRemovingInstruction();
                                ods.Remove(script);
                            }
                        });
                return _SiteBlocks;
            }
        }

        public string[] SiteBlocksIDs
        {
            get
            {
                // Each linked block's Id as a string, in the selector's order.
                return SiteBlocks.Select(n => n.Id.ToString()).ToArray();
            }
        }

        public string SiteBlocksString
        {
            get
            {
                // Comma-joined ids, so blocks 3 and 7 give "3,7" and a banner with no blocks gives
                // an empty string.
                return string.Join(",", SiteBlocksIDs.ToArray());
            }
        }

        #region Extensibility Method Definitions
        private void OnLoaded()
        {
        }

        /// <summary>
        /// Defaults for a new instance: visible, not archived, and the status taken from
        /// Common.Consts.WephSiteStatusId.
        /// </summary>
        private void OnCreated()
        {
            _Visible = true;
            _Archive = false;
            _StatusTypeId = Common.Consts.WephSiteStatusId;
            // Queries the shared context during construction; Single throws unless exactly one
            // status row has that Id, and then the constructor throws as well.
            this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
        }
        #endregion
        #region Старые идентификаторы свойств

        /// <summary>
        /// Aliases named after the raw columns; each forwards to the typed property, so its change
        /// notifications still fire.
        /// </summary>
        [Column(Name = @"CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID
        {
            get { return Convert.ToDecimal(Id); }
            // The explicit cast drops any fractional part and throws OverflowException when the
            // value lies outside the int range.
            set { Id = (int)value; }
        }

        [Column(Name = @"MODIFIED")]
        public DateTime MODIFIED
        {
            get { return Modified; }
            set { Modified = value; }
        }

        [Column(Name = @"CREATED")]
        public DateTime CREATED
        {
            get { return Created; }
            set { Created = value; }
        }

        [Column(Name = @"ARCHIVE")]
        public decimal ARCHIVE
        {
            get { return Convert.ToDecimal(Archive ? 1 : 0); }
            // Only exactly 1 maps to true; any other value, such as 2, sets Archive to false.
            set { Archive = (value == 1 ? 1 : 0) == 1; }
        }

        [Column(Name = @"VISIBLE")]
        public decimal VISIBLE
        {
            get { return Convert.ToDecimal(Visible ? 1 : 0); }
            // Same mapping as ARCHIVE: 1 gives true, anything else gives false.
            set { Visible = (value == 1 ? 1 : 0) == 1; }
        }

        #endregion
        #region Дополнительные свойства

        private string _ImageUrl;
        /// <summary>
        /// Empty string when no image is set; otherwise the base URL for file attribute 1471, a
        /// slash, then the file name, e.g. a base of "/upload" and "a.png" give "/upload/a.png".
        /// </summary>
        public string ImageUrl
        {
            get
            {
                if (string.IsNullOrEmpty(this.Image))
                    return string.Empty;

                // Built on the first read with an image and returned from the field on later reads
                // of this instance.
                if (_ImageUrl == null)
                    _ImageUrl = string.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1471), Image);
                return _ImageUrl;
            }
        }

        private string _ImageUploadPath;
        /// <summary>
        /// Directory for the same file attribute as ImageUrl, cached after the first read.
        /// </summary>
        public string ImageUploadPath
        {
            get
            {
                if (_ImageUploadPath == null)
                    _ImageUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1471);
                return _ImageUploadPath;
            }
        }

        private string _FlashUrl;
        /// <summary>
        /// Same scheme as ImageUrl, but for Flash and file attribute 1474.
        /// </summary>
        public string FlashUrl
        {
            get
            {
                if (string.IsNullOrEmpty(this.Flash))
                    return string.Empty;

                if (_FlashUrl == null)
                    _FlashUrl = string.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1474), Flash);
                return _FlashUrl;
            }
        }

        private string _FlashUploadPath;
        /// <summary>
        /// Directory for file attribute 1474, cached after the first read.
        /// </summary>
        public string FlashUploadPath
        {
            get
            {
                if (_FlashUploadPath == null)
                    _FlashUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1474);
                return _FlashUploadPath;
            }
        }

        /// <summary>
        /// Reads a site block id from the part of the key after the first colon and returns every
        /// banner linked to that block.
        /// </summary>
        public static List<SiteBlockBanner> GetBanners(string fromCacheKey)
        {
            // A key with no colon, or with nothing after it, yields one item, and the method then
            // returns an empty list.
            string[] items = fromCacheKey.Split(new[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);

            if (items.Length == 1)
                return new List<SiteBlockBanner>();

            // Only the first comma-separated value after the colon is used, e.g.
            // "banners:12,extra" gives the item "12".
            items = items[1].Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            int siteBlockId = 0;

            // On a parse failure TryParse leaves siteBlockId at 0, so the query then looks for
            // links to block 0.
            int.TryParse(items[0], out siteBlockId);

            // ToList runs the query at once against the shared context and returns a detached
            // list.
            var query = LinqHelper.Context.SiteBlockBanners.Where(b => b.Banner_Block_Articles.Any(sb => sb.SiteBlock_ID == siteBlockId)).ToList();
            return query;
        }

        #endregion
        /// <summary>
        /// Shared by every instance because the argument carries no property name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
    }
}
