/*
 * Maps rows of the dbo.CONTENT_339 table to a LINQ to SQL entity that carries status, visibility,
 * archive flags, timestamps, a position and a sort order. Each mapped setter raises
 * PropertyChanging and then PropertyChanged, so the DataContext change tracker sees edits.
 * Associations link the block to a SiteBlocksPosition, to a StatusType and to three sets of link
 * rows for pages, excluded pages and banners. GetBlocks reads a page id and a position id from a
 * cache key and queries the shared LinqHelper.Context. Pages, ExcludePages and Banners wrap the
 * link sets in lazily built selectors that add or delete link rows and stamp Modified. The
 * upper-case Decimal properties expose some columns again under their database names and types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using DataLayer;
using SELBEVAN.Mediaplatform.DataLayer;

namespace Quantumart.ZALTANIX.DataLayer
{
    /// <summary>
    /// Instances are rows of dbo.CONTENT_339, and a DataContext tracks them through the two
    /// notification interfaces, so every mapped setter must raise PropertyChanging before it writes
    /// its storage field.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.CONTENT_339")]
    public class SiteBlock : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One instance is shared by every PropertyChanging call, with an empty property name, so
        /// raising the event allocates nothing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _StatusTypeId;

        private bool _Visible;

        private bool _Archive;

        private System.DateTime _Created;

        private System.DateTime _Modified;

        private int _LastModifiedBy;

        /// <summary>
        /// Raw foreign key behind Position_ID. The Position setter writes it together with
        /// _Position1.
        /// </summary>
        private System.Nullable<int> _Position;

        private System.Nullable<int> _Order;

        private System.Nullable<bool> _DisableRotation;

        /// <summary>
        /// Loaded SiteBlocksPosition entity for the Position association. It stays in step with
        /// _Position.
        /// </summary>
        private EntityRef<SiteBlocksPosition> _Position1;

        /// <summary>
        /// Link rows whose SiteBlock_ID equals this Id. The constructor builds them with attach and
        /// detach callbacks.
        /// </summary>
        private EntitySet<Page_Block_Article> _Page_Block_Articles;

        private EntitySet<ExcludePage_Block_Article> _ExcludePage_Block_Articles;

        private EntitySet<Banner_Block_Article> _Banner_Block_Articles;

        private EntityRef<StatusType> _StatusType;

        public SiteBlock()
        {
            // A default EntityRef starts with HasLoadedOrAssignedValue false, which the Position
            // setter checks.
            this._Position1 = default(EntityRef<SiteBlocksPosition>);
            // The callbacks run whenever a row is added to or removed from the set, so each row's
            // SiteBlock reference follows its membership.
            this._Page_Block_Articles = new EntitySet<Page_Block_Article>(new Action<Page_Block_Article>(this.attach_Page_Block_Articles), new Action<Page_Block_Article>(this.detach_Page_Block_Articles));
            this._ExcludePage_Block_Articles = new EntitySet<ExcludePage_Block_Article>(new Action<ExcludePage_Block_Article>(this.attach_ExcludePage_Block_Articles), new Action<ExcludePage_Block_Article>(this.detach_ExcludePage_Block_Articles));
            this._Banner_Block_Articles = new EntitySet<Banner_Block_Article>(new Action<Banner_Block_Article>(this.attach_Banner_Block_Articles), new Action<Banner_Block_Article>(this.detach_Banner_Block_Articles));
            this._StatusType = default(EntityRef<StatusType>);
            // Runs last, because OnCreated writes _StatusType.Entity and needs the associations
            // already in place.
            OnCreated();
        }

        /// <summary>
        /// Identity key generated by the database. AutoSync.OnInsert reads it back after insert, so
        /// a new block keeps Id 0 until SubmitChanges.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, Name = "CONTENT_ITEM_ID")]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Assigning the current value raises no events, so the entity is not marked as
                // changed.
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StatusTypeId", DbType = "Decimal(18,0) NOT NULL", Name = "STATUS_TYPE_ID")]
        public int StatusTypeId
        {
            get
            {
                return this._StatusTypeId;
            }
            set
            {
                if ((this._StatusTypeId != value))
                {
                    this.SendPropertyChanging();
                    this._StatusTypeId = value;
                    this.SendPropertyChanged("StatusTypeId");
                }
            }
        }

        /// <summary>
        /// The column is Decimal(18,0) but is exposed as bool. The VISIBLE property below gives the
        /// 1/0 view.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL", Name = "VISIBLE")]
        public bool Visible
        {
            get
            {
                return this._Visible;
            }
            set
            {
                if ((this._Visible != value))
                {
                    this.SendPropertyChanging();
                    this._Visible = value;
                    this.SendPropertyChanged("Visible");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Archive", DbType = "Decimal(18,0) NOT NULL", Name = "ARCHIVE")]
        public bool Archive
        {
            get
            {
                return this._Archive;
            }
            set
            {
                if ((this._Archive != value))
                {
                    this.SendPropertyChanging();
                    this._Archive = value;
                    this.SendPropertyChanged("Archive");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Created", DbType = "DateTime NOT NULL", Name = "CREATED")]
        public System.DateTime Created
        {
            get
            {
                return this._Created;
            }
            set
            {
                if ((this._Created != value))
                {
                    this.SendPropertyChanging();
                    this._Created = value;
                    this.SendPropertyChanged("Created");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Modified", DbType = "DateTime NOT NULL", Name = "MODIFIED")]
        public System.DateTime Modified
        {
            get
            {
                return this._Modified;
            }
            set
            {
                if ((this._Modified != value))
                {
                    this.SendPropertyChanging();
                    this._Modified = value;
                    this.SendPropertyChanged("Modified");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastModifiedBy", DbType = "Decimal(18,0) NOT NULL", Name = "LAST_MODIFIED_BY")]
        public int LastModifiedBy
        {
            get
            {
                return this._LastModifiedBy;
            }
            set
            {
                if ((this._LastModifiedBy != value))
                {
                    this.SendPropertyChanging();
                    this._LastModifiedBy = value;
                    this.SendPropertyChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Nullable key column named Position. The name Position belongs to the navigation property
        /// below, which uses this one as ThisKey.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Position", DbType = "Decimal(18,0)", Name = "[Position]")]
        public System.Nullable<int> Position_ID
        {
            get
            {
                return this._Position;
            }
            set
            {
                if ((this._Position != value))
                {
                    this.SendPropertyChanging();
                    this._Position = value;
                    this.SendPropertyChanged("Position_ID");
                }
            }
        }

        /// <summary>
        /// Nullable sort key. GetBlocks orders its result by it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Order", DbType = "Decimal(38,0)", Name = "[Order]")]
        public System.Nullable<int> Order
        {
            get
            {
                return this._Order;
            }
            set
            {
                if ((this._Order != value))
                {
                    this.SendPropertyChanging();
                    this._Order = value;
                    this.SendPropertyChanged("Order");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DisableRotation", DbType = "Decimal(18,0)", Name = "[DisableRotation]")]
        public System.Nullable<bool> DisableRotation
        {
            get
            {
                return this._DisableRotation;
            }
            set
            {
                if ((this._DisableRotation != value))
                {
                    this.SendPropertyChanging();
                    this._DisableRotation = value;
                    this.SendPropertyChanged("DisableRotation");
                }
            }
        }

        /// <summary>
        /// Foreign key from Position_ID to SiteBlocksPosition.Id. The setter keeps both sides of
        /// the relation and the raw key in step.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Position_SiteBlock", Storage = "_Position1", ThisKey = "Position_ID", OtherKey = "Id", IsForeignKey = true)]
        public SiteBlocksPosition Position
        {
            get
            {
                return this._Position1.Entity;
            }
            set
            {
                SiteBlocksPosition previousValue = this._Position1.Entity;
                // Also true when nothing has been loaded or assigned yet, so a first assignment,
                // even of null, still runs and writes _Position.
                if (((previousValue != value)
                            || (this._Position1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The old side is unlinked first: the reference is emptied, and then this
                        // block is removed from the previous position's SiteBlocks collection.
                        this._Position1.Entity = null;
                        previousValue.SiteBlocks.Remove(this);
                    }
                    this._Position1.Entity = value;
                    if ((value != null))
                    {
                        value.SiteBlocks.Add(this);
                        // Copies the key straight into the field, so assigning a position with Id
                        // 5 makes Position_ID 5 without a separate Position_ID notification.
                        this._Position = value.Id;
                    }
                    else
                    {
                        // Assigning null leaves Position_ID null.
                        this._Position = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Position");
                }
            }
        }

        /// <summary>
        /// One-to-many on SiteBlock_ID. The setter calls Assign, which replaces the set's contents,
        /// so the attach and detach callbacks run for the rows that change.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "SiteBlock_47", Storage = "_Page_Block_Articles", ThisKey = "Id", OtherKey = "SiteBlock_ID")]
        public EntitySet<Page_Block_Article> Page_Block_Articles
        {
            get
            {
                return this._Page_Block_Articles;
            }
            set
            {
                this._Page_Block_Articles.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "SiteBlock_48", Storage = "_ExcludePage_Block_Articles", ThisKey = "Id", OtherKey = "SiteBlock_ID")]
        public EntitySet<ExcludePage_Block_Article> ExcludePage_Block_Articles
        {
            get
            {
                return this._ExcludePage_Block_Articles;
            }
            set
            {
                this._ExcludePage_Block_Articles.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "SiteBlock_49", Storage = "_Banner_Block_Articles", ThisKey = "Id", OtherKey = "SiteBlock_ID")]
        public EntitySet<Banner_Block_Article> Banner_Block_Articles
        {
            get
            {
                return this._Banner_Block_Articles;
            }
            set
            {
                this._Banner_Block_Articles.Assign(value);
            }
        }

        /// <summary>
        /// Foreign key from StatusTypeId to StatusType.Id. Unlike Position, no collection on the
        /// other side is updated.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
        public StatusType StatusType
        {
            get
            {
                return this._StatusType.Entity;
            }
            set
            {
                StatusType previousValue = this._StatusType.Entity;
                if ((previousValue != value))
                {
                    this.SendPropertyChanging();
                    this._StatusType.Entity = value;
                    this.SendPropertyChanged("StatusType");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no one subscribes. Otherwise it passes the shared empty-name args.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds fresh args carrying the property name, unlike SendPropertyChanging.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when a row joins Page_Block_Articles. It notifies that this block is changing and
        /// points the row's SiteBlock back at it.
        /// </summary>
        private void attach_Page_Block_Articles(Page_Block_Article entity)
        {
            this.SendPropertyChanging();
            entity.SiteBlock = this;
        }

        /// <summary>
        /// Runs when a row leaves the set. It notifies and clears the row's SiteBlock reference.
        /// </summary>
        private void detach_Page_Block_Articles(Page_Block_Article entity)
        {
            this.SendPropertyChanging();
            entity.SiteBlock = null;
        }

        /// <summary>
        /// Same attach pattern for excluded-page link rows.
        /// </summary>
        private void attach_ExcludePage_Block_Articles(ExcludePage_Block_Article entity)
        {
            this.SendPropertyChanging();
            entity.SiteBlock = this;
        }

        private void detach_ExcludePage_Block_Articles(ExcludePage_Block_Article entity)
        {
            this.SendPropertyChanging();
            entity.SiteBlock = null;
        }

        /// <summary>
        /// Same attach pattern for banner link rows.
        /// </summary>
        private void attach_Banner_Block_Articles(Banner_Block_Article entity)
        {
            this.SendPropertyChanging();
            entity.SiteBlock = this;
        }

        private void detach_Banner_Block_Articles(Banner_Block_Article entity)
        {
            this.SendPropertyChanging();
            entity.SiteBlock = null;
        }

        /// <summary>
        /// Возвращает блоки аннонсов сайта для текущей страницы сайта и группы блоков
        /// </summary>
        /// <param name="fromCacheKey">ключ из кэширующей функции</param>
        public static List<SiteBlock> GetBlocks(string fromCacheKey)
        {
            // The key is split on ':' with empty pieces dropped. For "blocks:12,3", source is
            // ["blocks","12,3"], keyParams is ["12","3"], the page id is 12 and the position id is
            // 3.
            string[] source = fromCacheKey.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // A key with one segment, such as "blocks" or "blocks:", returns an empty list without
            // a query.
            if (source.Length == 1)
                return new List<SiteBlock>();

            //параметры
            string[] keyParams = source[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int siteBlockPageId = 0;
            int siteBlockPositionId = 0;
            // A piece that fails to parse leaves its id at 0. For "blocks:x,3" the page id becomes
            // 0.
            int.TryParse(keyParams[0], out siteBlockPageId);
            int.TryParse(keyParams[1], out siteBlockPositionId);

            // Only composes the query. A block matches when at least one of its page link rows has
            // the requested page id and its Position_ID equals the requested position.
            var blocks = LinqHelper.Context.SiteBlocks.Where(sb => sb.Page_Block_Articles.Any(sp => sp.SiteBlockPage_ID == siteBlockPageId) && sb.Position_ID == siteBlockPositionId);
            // ToList runs the query against the shared context. SQL Server puts null Order values
            // before numbered ones in ascending order.
            var list = blocks.OrderBy(sb => sb.Order).ToList();
            return list;
        }

        /// <summary>
        /// Built once and cached in _Pages. It projects each link row to its SiteBlockPage. Its
        /// first handler adds a page and its second removes one, and both edit the binding list
        /// taken from Page_Block_Articles.
        /// </summary>
        public ListSelector<Page_Block_Article, SiteBlockPage> Pages
        {
            get
            {
                if (_Pages == null)
                    _Pages = this.Page_Block_Articles.GetNewBindingList().AsListSelector<Page_Block_Article, SiteBlockPage>(od => od.SiteBlockPage, (ods, p) =>
                                                              {
                                                                  var results = ods.Where(od => od.SiteBlockPage_ID == p.Id);
                                                                  // A link row is added only when none exists for page
                                                                  // p, so adding the same page twice is a no-op and
                                                                  // each page has at most one row.
                                                                  if (results.Count() == 0)
                                                                  {
                                                                      Modified = DateTime.Now;
                                                                      // For a block not yet inserted, this.Id is still 0
                                                                      // here.
                                                                      ods.Add(new Page_Block_Article { SiteBlock_ID = this.Id, SiteBlockPage = p });
                                                                  }
                                                              }, (ods, p) =>
                                                              {
                                                                  var results = ods.Where(od => od.SiteBlockPage_ID == p.Id);
                                                                  // Removing a page with no link row does nothing.
                                                                  // Otherwise the one-row-per-page rule lets Single
                                                                  // find exactly one match.
                                                                  if (results.Count() > 0)
                                                                  {
                                                                      Modified = DateTime.Now;
                                                                      var od = results.Single();
                                                                      // Only schedules deletion. The row leaves the
                                                                      // database at the next SubmitChanges on
                                                                      // LinqHelper.Context, while removing it from the
                                                                      // list alone only changes the in-memory list.
                                                                      LinqHelper.Context.Page_Block_Articles.DeleteOnSubmit(od);
                                                                      od.SaveRemovingInstruction();
                                                                      ods.Remove(od);
                                                                  }
                                                              });
                return _Pages;
            }
        }
        private ListSelector<Page_Block_Article, SiteBlockPage> _Pages = null;

        /// <summary>
        /// Ids of the pages currently in the selector, as strings. Reading this builds Pages on
        /// first use.
        /// </summary>
        public string[] PagesIDs
        {
            get
            {
                return this.Pages.Select(n => n.Id.ToString()).ToArray();
            }
        }

        /// <summary>
        /// Comma-joined ids. Pages 4 and 9 give "4,9", and no pages give an empty string.
        /// </summary>
        public string PagesString
        {
            get
            {
                return string.Join(",", PagesIDs.ToArray());
            }
        }

        /// <summary>
        /// Same lazily cached selector for excluded pages, built on ExcludePage_Block_Articles.
        /// Adding and removing stamp Modified and keep one row per page.
        /// </summary>
        public ListSelector<ExcludePage_Block_Article, SiteBlockPage> ExcludePages
        {
            get
            {
                if (_ExcludePages == null)
                    _ExcludePages = this.ExcludePage_Block_Articles.GetNewBindingList().AsListSelector<ExcludePage_Block_Article, SiteBlockPage>(od => od.SiteBlockPage, (ods, p) =>
                                                              {
                                                                  var results = ods.Where(od => od.SiteBlockPage_ID == p.Id);
                                                                  if (results.Count() == 0)
                                                                  {
                                                                      Modified = DateTime.Now;
                                                                      ods.Add(new ExcludePage_Block_Article { SiteBlock_ID = this.Id, SiteBlockPage = p });
                                                                  }
                                                              }, (ods, p) =>
                                                              {
                                                                  var results = ods.Where(od => od.SiteBlockPage_ID == p.Id);
                                                                  if (results.Count() > 0)
                                                                  {
                                                                      Modified = DateTime.Now;
                                                                      var od = results.Single();
                                                                      // Schedules the excluded-page link row for deletion
                                                                      // on the shared context at the next SubmitChanges.
                                                                      LinqHelper.Context.ExcludePage_Block_Articles.DeleteOnSubmit(od);
                                                                      od.SaveRemovingInstruction();
                                                                      ods.Remove(od);
                                                                  }
                                                              });
                return _ExcludePages;
            }
        }
        private ListSelector<ExcludePage_Block_Article, SiteBlockPage> _ExcludePages = null;

        /// <summary>
        /// String ids of the excluded pages. This builds ExcludePages on first read.
        /// </summary>
        public string[] ExcludePagesIDs
        {
            get
            {
                return this.ExcludePages.Select(n => n.Id.ToString()).ToArray();
            }
        }

        /// <summary>
        /// Comma-joined excluded-page ids, or an empty string when there are none.
        /// </summary>
        public string ExcludePagesString
        {
            get
            {
                return string.Join(",", ExcludePagesIDs.ToArray());
            }
        }

        /// <summary>
        /// Same selector pattern for banners, keyed on SiteBlockBanner_ID and projecting each link
        /// row to its SiteBlockBanner.
        /// </summary>
        public ListSelector<Banner_Block_Article, SiteBlockBanner> Banners
        {
            get
            {
                if (_Banners == null)
                    _Banners = this.Banner_Block_Articles.GetNewBindingList().AsListSelector<Banner_Block_Article, SiteBlockBanner>(od => od.SiteBlockBanner, (ods, p) =>
                                                              {
                                                                  var results = ods.Where(od => od.SiteBlockBanner_ID == p.Id);
                                                                  if (results.Count() == 0)
                                                                  {
                                                                      Modified = DateTime.Now;
                                                                      ods.Add(new Banner_Block_Article { SiteBlock_ID = this.Id, SiteBlockBanner = p });
                                                                  }
                                                              }, (ods, p) =>
                                                              {
                                                                  var results = ods.Where(od => od.SiteBlockBanner_ID == p.Id);
                                                                  if (results.Count() > 0)
                                                                  {
                                                                      Modified = DateTime.Now;
                                                                      var od = results.Single();
                                                                      // Schedules the banner link row for deletion on the
                                                                      // shared context. The list removal below only
                                                                      // updates the in-memory selector.
                                                                      LinqHelper.Context.Banner_Block_Articles.DeleteOnSubmit(od);
                                                                      od.SaveRemovingInstruction();
                                                                      ods.Remove(od);
                                                                  }
                                                              });
                return _Banners;
            }
        }
        private ListSelector<Banner_Block_Article, SiteBlockBanner> _Banners = null;
        /// <summary>
        /// String ids of the linked banners. This builds Banners on first read.
        /// </summary>
        public string[] BannersIDs
        {
            get
            {
                return this.Banners.Select(n => n.Id.ToString()).ToArray();
            }
        }

        /// <summary>
        /// Comma-joined banner ids, for example "7,11".
        /// </summary>
        public string BannersString
        {
            get
            {
                return string.Join(",", BannersIDs.ToArray());
            }
        }

        private void OnLoaded()
        {
        }

        /// <summary>
        /// Defaults every new instance to visible and not archived, with the status id taken from
        /// Common.Consts.WephSiteStatusId. Visible goes through its setter and raises events.
        /// Archive is already false and raises none.
        /// </summary>
        private void OnCreated()
        {
            Visible = true;
            Archive = false;
            // The status id and status entity are written straight into the fields, so setting
            // them raises no change notifications.
            _StatusTypeId = Common.Consts.WephSiteStatusId;
            // Looks the status up on the shared context with Single, so constructing a block needs
            // that context and throws unless exactly one status row has this id.
            _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
        }

        /// <summary>
        /// Decimal view of Id. The setter casts to int, which drops any fraction and throws
        /// OverflowException outside the int range.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CONTENT_ITEM_ID")]
        public Decimal CONTENT_ITEM_ID
        {
            get { return Id; }
            set { Id = (int)value; }
        }
        /// <summary>
        /// Passes through to Modified, so its setter raises the same notifications.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "MODIFIED")]
        public DateTime MODIFIED
        {
            get { return Modified; }
            set { Modified = value; }
        }

        /// <summary>
        /// Passes through to Created.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CREATED")]
        public DateTime CREATED
        {
            get { return Created; }
            set { Created = value; }
        }
        /// <summary>
        /// Archive as 1 or 0. Only exactly 1 sets it to true, so 2 becomes false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ARCHIVE")]
        public Decimal ARCHIVE
        {
            get { return Archive ? 1 : 0; }
            set { Archive = value == 1; }
        }
        /// <summary>
        /// Visible as 1 or 0. Only exactly 1 sets it to true.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "VISIBLE")]
        public Decimal VISIBLE
        {
            get { return Visible ? 1 : 0; }
            set { Visible = value == 1; }
        }
    }
}
