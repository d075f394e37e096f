/*
 * Maps one database row to an object through LINQ to SQL attributes, so a DataContext can query it
 * and track edits to it. Each property setter compares the new value with the stored one and, only
 * when they differ, raises PropertyChanging, stores the value, then raises PropertyChanged. The
 * constructor wires the child collection's attach and detach callbacks and then fills default
 * values, one of which needs a database lookup. A closing region exposes the key, the dates and
 * the two flags again with decimal types, routed through the typed properties.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Common;

namespace DataLayer
{
    [Table(Name = "dbo.CONTENT_312_LIVE")]
    public class TORoutineWorkCategory : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// One shared instance with an empty property name is reused for every PropertyChanging
        /// event, so handlers cannot tell which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _StatusTypeId;

        private bool _Visible;

        private bool _Archive;

        private System.DateTime _Created;

        private System.DateTime _Modified;

        private int _LastModifiedBy;

        private string _Name;

        private System.Nullable<int> _Order;

        private EntitySet<TORoutineWork> _TORoutineWorks;

        private EntityRef<StatusType> _StatusType;

        public TORoutineWorkCategory()
        {
            // EntitySet calls these two methods whenever a child is added to or removed from the
            // collection, which keeps each child's back-reference in step with this side.
            this._TORoutineWorks = new EntitySet<TORoutineWork>(new Action<TORoutineWork>(this.attach_TORoutineWorks), new Action<TORoutineWork>(this.detach_TORoutineWorks));
            this._StatusType = default(EntityRef<StatusType>);
            // Runs for every constructed instance, so each construction performs the status lookup
            // in OnCreated.
            OnCreated();
        }

        /// <summary>
        /// The database generates the key on insert, and AutoSync.OnInsert copies the generated
        /// value back into _Id after the insert is submitted.
        /// </summary>
        [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // The equality guard means assigning the current value raises no events and does
                // not mark the entity as changed.
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(Name = "STATUS_TYPE_ID", Storage = "_StatusTypeId", DbType = "Decimal(18,0) NOT NULL")]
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
        /// The column is numeric in the database but is exposed here as a bool.
        /// </summary>
        [Column(Name = "VISIBLE", Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL")]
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

        [Column(Name = "ARCHIVE", Storage = "_Archive", DbType = "Decimal(18,0) NOT NULL")]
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

        [Column(Name = "CREATED", Storage = "_Created", DbType = "DateTime NOT NULL")]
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

        [Column(Name = "MODIFIED", Storage = "_Modified", DbType = "DateTime NOT NULL")]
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

        [Column(Name = "LAST_MODIFIED_BY", Storage = "_LastModifiedBy", DbType = "Decimal(18,0) NOT NULL")]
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

        [Column(Name = "[Название]", Storage = "_Name", DbType = "NVarChar(255)")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                if ((this._Name != value))
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        [Column(Name = "[Порядок вывода]", Storage = "_Order", DbType = "Decimal(38,0)")]
        public System.Nullable<int> Order
        {
            get
            {
                return this._Order;
            }
            set
            {
                // Lifted comparison on Nullable<int>: null against null counts as equal and raises
                // nothing, while null against 0 counts as a change.
                if ((this._Order != value))
                {
                    this.SendPropertyChanging();
                    this._Order = value;
                    this.SendPropertyChanged("Order");
                }
            }
        }

        /// <summary>
        /// Joins this row's Id to Category_ID on TORoutineWork rows, so the set holds every routine
        /// work whose Category_ID equals Id.
        /// </summary>
        [Association(Name = "Category_TORoutineWork", Storage = "_TORoutineWorks", ThisKey = "Id", OtherKey = "Category_ID")]
        public EntitySet<TORoutineWork> TORoutineWorks
        {
            get
            {
                return this._TORoutineWorks;
            }
            set
            {
                // Assign replaces the set's contents in place rather than the EntitySet object, so
                // the attach and detach callbacks run for the items involved.
                this._TORoutineWorks.Assign(value);
            }
        }

        /// <summary>
        /// IsForeignKey marks StatusTypeId as the key column that holds the reference to
        /// StatusType.Id.
        /// </summary>
        [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
        public StatusType StatusType
        {
            get
            {
                return this._StatusType.Entity;
            }
            set
            {
                // This setter replaces only the referenced entity; StatusTypeId is not assigned
                // here.
                if ((this._StatusType.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._StatusType.Entity = value;
                    this.SendPropertyChanged("StatusType");
                }
            }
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
        /// A new event argument is created on each call and carries the property name passed by the
        /// setter.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The changing event is raised before the child's Category is set to this instance.
        /// </summary>
        private void attach_TORoutineWorks(TORoutineWork entity)
        {
            this.SendPropertyChanging();
            entity.Category = this;
        }

        /// <summary>
        /// Clearing the child's Category removes its link to this category.
        /// </summary>
        private void detach_TORoutineWorks(TORoutineWork entity)
        {
            this.SendPropertyChanging();
            entity.Category = null;
        }

        private void OnLoaded()
        {
        }

        //default values
        private void OnCreated()
        {
            // Fields are written directly, so none of these defaults raises change events.
            _Visible = true;
            _Archive = false;
            // The default status is taken from Common.Consts.WephSiteStatusId.
            _StatusTypeId = Common.Consts.WephSiteStatusId;
            // Single throws if no StatusType or more than one has this Id, which makes
            // construction fail; the query goes through the shared LinqHelper.Context.
            _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
        }

        #region Common part

        /// <summary>
        /// Reads and writes go through Id, so writes raise the same change events as the typed
        /// property.
        /// </summary>
        [Column(Name = "CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID
        {
            get { return Id; }
            // The explicit decimal-to-int cast drops any fraction, so 5.7 becomes 5, and throws
            // OverflowException for values outside the int range.
            set { Id = (int)value; }
        }

        [Column(Name = "MODIFIED")]
        public DateTime MODIFIED
        {
            get { return Modified; }
            set { Modified = value; }
        }

        [Column(Name = "CREATED")]
        public DateTime CREATED
        {
            get { return Created; }
            set { Created = value; }
        }

        /// <summary>
        /// Maps the bool flag to a decimal: true reads as 1 and false as 0.
        /// </summary>
        [Column(Name = "ARCHIVE")]
        public decimal ARCHIVE
        {
            get { return Archive ? 1 : 0; }
            // Only exactly 1 sets the flag; any other value, such as 2 or 0.5, clears it.
            set { Archive = value == 1; }
        }

        /// <summary>
        /// Same mapping as ARCHIVE: reading gives 1 or 0, and only an assigned value of 1 makes
        /// Visible true.
        /// </summary>
        [Column(Name = "VISIBLE")]
        public decimal VISIBLE
        {
            get { return Visible ? 1 : 0; }
            set { Visible = value == 1; }
        }

        #endregion
    }
}
