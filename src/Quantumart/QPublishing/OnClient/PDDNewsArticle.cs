/*
 * Maps one row of the dbo.CONTENT_346_LIVE table to an object through LINQ to SQL attributes and
 * presents it as an IRssArticle with fixed category, links and article type. Every mapped setter
 * follows the same steps: compare, raise PropertyChanging, store, then raise PropertyChanged with
 * the property name, so a DataContext can track edits. The constructor sets defaults and loads the
 * status type through LinqHelper.Context, so a context must be reachable whenever an instance is
 * created. Picture URLs and upload paths are built on first read from the connection's
 * file-attribute settings and kept per instance. Upper-case decimal properties wrap the typed
 * ones, mapping bool to 1 or 0.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

namespace Quantumart.QPublishing.OnClient {
	#pragma warning disable 1591

	[Table(Name = "dbo.CONTENT_346_LIVE")]
	public class PDDNewsArticle : INotifyPropertyChanging, INotifyPropertyChanged, IRssArticle	{

		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// raise, so listeners learn that something is about to change but not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		private int _Id;
		private int _StatusTypeId;
		private bool _Visible;
		private bool _Archive;
		private DateTime _Created;
		private DateTime _Modified;
		private int _LastModifiedBy;
		private string _Title;
		private Nullable<DateTime> _DateOfPublish;
		private string _ShortText;
		private string _Text;
		private string _PicturePreview;
		private string _Picture;
		private Nullable<bool> _IsPreviewOnMainPage;
		/// <summary>
		/// Holds the associated StatusType row, linked through StatusTypeId by the Association
		/// attribute on the StatusType property.
		/// </summary>
		private EntityRef<StatusType> _StatusType;
		/// <summary>
		/// The four fields below cache values built by the URL and upload-path getters; null means
		/// not yet built.
		/// </summary>
		private string _PicturePreviewUrl;
		private string _PicturePreviewUploadPath;
		private string _PictureUrl;
		private string _PictureUploadPath;

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		public PDDNewsArticle()
		{
			// The EntityRef is reset before OnCreated assigns its Entity, so OnCreated always
			// starts from an empty reference.
			this._StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}

		/// <summary>
		/// Because the key is database-generated with AutoSync.OnInsert, the database assigns Id on
		/// insert and LINQ to SQL copies it back after SubmitChanges.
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
				// Assigning an equal value raises neither event, so no change is recorded.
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
		/// The column is Decimal(18,0) but the property is bool, so the value is converted between
		/// the two when read and written.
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
		public DateTime Created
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
		public DateTime Modified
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

		[Column(Name = "[Заголовок]", Storage = "_Title", DbType = "NVarChar(255)")]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}

		/// <summary>
		/// When this is null, PubDate falls back to Modified.
		/// </summary>
		[Column(Name = "[Дата публикации]", Storage = "_DateOfPublish", DbType = "DateTime")]
		public Nullable<DateTime> DateOfPublish
		{
			get
			{
				return this._DateOfPublish;
			}
			set
			{
				if ((this._DateOfPublish != value))
				{
					this.SendPropertyChanging();
					this._DateOfPublish = value;
					this.SendPropertyChanged("DateOfPublish");
				}
			}
		}

		[Column(Name = "[Краткое описание]", Storage = "_ShortText", DbType = "NVarChar(255)")]
		public string ShortText
		{
			get
			{
				return this._ShortText;
			}
			set
			{
				if ((this._ShortText != value))
				{
					this.SendPropertyChanging();
					this._ShortText = value;
					this.SendPropertyChanged("ShortText");
				}
			}
		}

		/// <summary>
		/// UpdateCheck.Never leaves this NText column out of the optimistic concurrency check when
		/// an update is submitted.
		/// </summary>
		[Column(Name = "[Текст]", Storage = "_Text", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				if ((this._Text != value))
				{
					this.SendPropertyChanging();
					this._Text = value;
					this.SendPropertyChanged("Text");
				}
			}
		}

		[Column(Name = "[Изображение превью]", Storage = "_PicturePreview", DbType = "NVarChar(255)")]
		public string PicturePreview
		{
			get
			{
				return this._PicturePreview;
			}
			set
			{
				if ((this._PicturePreview != value))
				{
					this.SendPropertyChanging();
					this._PicturePreview = value;
					this.SendPropertyChanged("PicturePreview");
				}
			}
		}

		[Column(Name = "[Изображение]", Storage = "_Picture", DbType = "NVarChar(255)")]
		public string Picture
		{
			get
			{
				return this._Picture;
			}
			set
			{
				if ((this._Picture != value))
				{
					this.SendPropertyChanging();
					this._Picture = value;
					this.SendPropertyChanged("Picture");
				}
			}
		}

		[Column(Name = "[Выводить превью на главную страницу]", Storage = "_IsPreviewOnMainPage", DbType = "Decimal(18,0)")]
		public Nullable<bool> IsPreviewOnMainPage
		{
			get
			{
				return this._IsPreviewOnMainPage;
			}
			set
			{
				if ((this._IsPreviewOnMainPage != value))
				{
					this.SendPropertyChanging();
					this._IsPreviewOnMainPage = value;
					this.SendPropertyChanged("IsPreviewOnMainPage");
				}
			}
		}

		/// <summary>
		/// StatusTypeId on this side matches Id on StatusType; IsForeignKey marks this class as the
		/// child of the relation.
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
				if ((this._StatusType.Entity != value))
				{
					this.SendPropertyChanging();
					this._StatusType.Entity = value;
					this.SendPropertyChanged("StatusType");
				}
			}
		}

		/// <summary>
		/// Called before a field is overwritten, always with the shared empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, this builds new arguments carrying the changed property's
		/// name.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Category, the link templates, ArticleType and CategoryLink return constants, identical
		/// for every article of this class.
		/// </summary>
		public string Category
		{
			get
			{
				return "Новости ПДД";
			}
		}

		public string LinkTemplate
		{
			get
			{
				// A format string with one {0} placeholder.
				return "/pddnews/item/{0}/";
			}
		}

		public string PDALinkTemplate
		{
			get
			{
				return "/pda/pddnews/{0}/";
			}
		}

		public string PreviewImage
		{
			get
			{
				// PicturePreviewUrl already yields an empty string when no preview is set, so this
				// never returns null.
				return !string.IsNullOrEmpty(this.PicturePreviewUrl) ? this.PicturePreviewUrl : String.Empty;
			}
		}
		
		public string Description
		{
			get
			{
				return this.ShortText;
			}
		}

		public ArticleType ArticleType
		{
			get
			{
				return ArticleType.PddNews;
			}
		}

		public DateTime PubDate
		{
			get
			{
				// Example: DateOfPublish null and Modified 10:00 gives 10:00; once DateOfPublish
				// is set, it wins.
				return DateOfPublish.HasValue ? DateOfPublish.Value : Modified;
			}

		}

		public string CategoryLink
		{
			get
			{
				return "/allpddnews/";
			}
		}

		/// <summary>
		/// Writes the fields directly rather than through the setters, so no change events fire
		/// during construction. Single throws if no status type has this id or if several do.
		/// </summary>
		private void OnCreated()
		{
			this._Visible = true;
			this._Archive = false;
			this._StatusTypeId = Common.Consts.WephSiteStatusId;
			this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
		}
		
		/// <summary>
		/// Decimal wrapper over Id; the cast to int drops any fraction (12.7 becomes 12) and throws
		/// OverflowException for values outside the int range.
		/// </summary>
		[Column(Name = "CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID
		{
			get
			{
				return this.Id;
			}
			set
			{
				this.Id = (int)value;
			}
		}

		[Column(Name = "MODIFIED")]
		public DateTime MODIFIED
		{
			get
			{
				return this.Modified;
			}
			set
			{
				this.Modified = value;
			}
		}
		
		[Column(Name = "CREATED")]
		public DateTime CREATED
		{
			get
			{
				return this.Created;
			}
			set
			{
				this.Created = value;
			}
		}
		
		/// <summary>
		/// true reads as 1 and false as 0; on write only exactly 1 gives true, so 2 or 0.5 both set
		/// Archive to false.
		/// </summary>
		[Column(Name = "ARCHIVE")]
		public decimal ARCHIVE
		{
			get
			{
				return (this.Archive) ? 1 : 0;
			}
			set
			{
				this.Archive = (value == 1) ? true : false;
			}
		}
		
		/// <summary>
		/// Same mapping as ARCHIVE: only a value of exactly 1 makes Visible true.
		/// </summary>
		[Column(Name = "VISIBLE")]
		public decimal VISIBLE
		{
			get
			{
				return (this.Visible) ? 1 : 0;
			}
			set
			{
				this.Visible = (value == 1) ? true : false;
			}
		}
		
		public string PicturePreviewUrl
		{
			get
			{
				// An empty name returns early without caching, so a name set later still gets a
				// URL built.
				if (string.IsNullOrEmpty( PicturePreview))  return string.Empty;
				// Built once from the attribute's base URL and the file name, for example base
				// "/u" with "a.jpg" gives "/u/a.jpg"; later changes to PicturePreview are not
				// reflected after this.
				if (_PicturePreviewUrl == null)
					_PicturePreviewUrl = string.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1533), this.PicturePreview);
				return this._PicturePreviewUrl;
			}
		}

		public string PicturePreviewUploadPath
		{
			get
			{
				// Depends only on the file attribute, not on this row's fields, so the first
				// lookup is kept for the instance's lifetime.
				if (_PicturePreviewUploadPath == null)
					_PicturePreviewUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1533);
				return this._PicturePreviewUploadPath;
			}
		}

		public string PictureUrl
		{
			get
			{
				// Same pattern as PicturePreviewUrl, using the Picture field and its own file
				// attribute.
				if (string.IsNullOrEmpty(Picture)) return string.Empty;
				if (_PictureUrl == null)
					_PictureUrl = string.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1534), this.Picture);
				return this._PictureUrl;
			}
		}

		public string PictureUploadPath
		{
			get
			{
				// Looked up once per instance, like PicturePreviewUploadPath, but for the full
				// picture's attribute.
				if (_PictureUploadPath == null)
					_PictureUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1534);
				return this._PictureUploadPath;
			}
		}
		#pragma warning restore 1591
	}
}
