/*
 * Maps one row of a content table to a LINQ to SQL entity with change notification. Each setter
 * raises PropertyChanging before storing and PropertyChanged after, and does neither when the
 * value is unchanged, so the data context can track edits. Decimal properties mirror several
 * columns through the typed properties, turning flags into 1 or 0. The constructor sets defaults
 * and loads a status type from the shared context, so a context must be reachable whenever a Hint
 * is built. A static helper reads a hint's text by id.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

namespace DataLayer
{
	[Table(Name = "dbo.CONTENT_332_LIVE")]
	public class Hint : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// handlers cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		private int _Id;
		private int _StatusTypeId;
		private bool _Visible;
		private bool _Archive;
		private DateTime _Created;
		private DateTime _Modified;
		private int _LastModifiedBy;
		private string _Text;
		private string _FullText;
		private string _Url;
		private EntityRef<StatusType> _StatusType;

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		public Hint()
		{
			// The reference is reset before OnCreated, which then assigns its Entity.
			_StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}

		/// <summary>
		/// The database generates this value, and AutoSync.OnInsert copies it back after insert, so
		/// it is only meaningful once the row is saved.
		/// </summary>
		[Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
		public int Id
		{
			get { return _Id; }
			set
			{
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
		public DateTime Created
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
		public DateTime Modified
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
		/// The NText columns are left out of optimistic concurrency checks, so updates never
		/// compare their old values.
		/// </summary>
		[Column(Name = "[Текст]", Storage = "_Text", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
		public string Text
		{
			get { return _Text; }
			set
			{
				if (_Text != value)
				{
					SendPropertyChanging();
					_Text = value;
					SendPropertyChanged("Text");
				}
			}
		}

		[Column(Name = "[Полный текст]", Storage = "_FullText", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
		public string FullText
		{
			get { return _FullText; }
			set
			{
				if (_FullText != value)
				{
					SendPropertyChanging();
					_FullText = value;
					SendPropertyChanged("FullText");
				}
			}
		}

		[Column(Name = "[Урл]", Storage = "_Url", DbType = "NVarChar(255)")]
		public string Url
		{
			get { return _Url; }
			set
			{
				if (_Url != value)
				{
					SendPropertyChanging();
					_Url = value;
					SendPropertyChanged("Url");
				}
			}
		}

		/// <summary>
		/// This setter swaps only the referenced entity and does not write StatusTypeId.
		/// </summary>
		[Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
		public StatusType StatusType
		{
			get { return _StatusType.Entity; }
			set
			{
				if (!ReferenceEquals(_StatusType.Entity, value))
				{
					SendPropertyChanging();
					_StatusType.Entity = value;
					SendPropertyChanged("StatusType");
				}
			}
		}

		/// <summary>
		/// The cast drops any fraction, so 12.7 becomes 12, and a value outside the int range
		/// throws OverflowException.
		/// </summary>
		[Column(Name = "CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID
		{
			get { return Id; }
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

		[Column(Name = "ARCHIVE")]
		public decimal ARCHIVE
		{
			// True maps to 1 and false to 0.
			get { return Archive ? 1 : 0; }
			// Only exactly 1 reads as true, so 2 or 0.5 sets Archive to false.
			set { Archive = value == 1; }
		}

		[Column(Name = "VISIBLE")]
		public decimal VISIBLE
		{
			get { return Visible ? 1 : 0; }
			set { Visible = value == 1; }
		}

		/// <summary>
		/// Raised before the field changes, so a listener still sees the old value.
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

		public static string GetTextById(int id)
		{
			// SingleOrDefault gives null when no row matches, which returns an empty string, and
			// it throws if more than one row matches.
			Hint hint = LinqHelper.Context.Hints.Where(q => q.Id == id).SingleOrDefault();
			return hint == null ? "" : hint.Text;
		}

		/// <summary>
		/// Empty hook, called by nothing shown here.
		/// </summary>
		private void OnLoaded()
		{
		}

		/// <summary>
		/// Fields are written directly, so no change events fire for these defaults.
		/// </summary>
		private void OnCreated()
		{
			_Visible = true;
			_Archive = false;
			_StatusTypeId = Common.Consts.WephSiteStatusId;
			// Single throws unless exactly one status type has this id, and each new Hint runs
			// this query.
			_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
		}
	}
}
