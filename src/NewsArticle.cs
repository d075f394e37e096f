/*
 * Maps one row of the dbo.CONTENT_304_LIVE table to a LINQ to SQL entity and exposes it to RSS
 * output through IRssArticle. Each column setter raises PropertyChanging before and
 * PropertyChanged after a write, and only when the new value differs, which is what LINQ to SQL
 * change tracking listens to. Construction reaches the database, because OnCreated sets default
 * flags and loads the published StatusType through the shared LinqHelper.Context. A second set of
 * decimal and upper-case properties maps the same columns by name and converts the flag columns
 * between 0/1 and bool. Image URLs and upload directories are resolved from that context on first
 * read and cached per instance.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_304_LIVE")]
	public class NewsArticle : INotifyPropertyChanging, INotifyPropertyChanged, IRssArticle
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed to every PropertyChanging
		/// call, so listeners learn only that some property is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;
		
		private string _Title;
		
		private System.Nullable<System.DateTime> _DateOfPublish;
		
		private string _ShortText;
		
		private string _Text;
		
		private string _PicturePreview;
		
		private string _Picture;
		
		private System.Nullable<bool> _IsPreviewOnMainPage;
		
		/// <summary>
		/// Reference to the related StatusType row; StatusTypeId holds its key.
		/// </summary>
		private EntityRef<StatusType> _StatusType;
	
		public NewsArticle()
		{
			this._StatusType = default(EntityRef<StatusType>);
			// OnCreated runs after the reference is reset, since it writes into
			// _StatusType.Entity.
			OnCreated();
		}
		
		/// <summary>
		/// Identity key filled in by the database; AutoSync.OnInsert copies the generated value
		/// back into _Id after an insert. The column is Decimal(18,0) while the property is int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Equal values skip the body, so assigning the same Id again raises no events and
				// does not mark the entity as changed; every column setter below follows this
				// pattern.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="STATUS_TYPE_ID", Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL")]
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
		/// Stored as Decimal(18,0) but exposed as bool; the VISIBLE decimal property below gives
		/// the raw 0/1 form of the same column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE", Storage="_Visible", DbType="Decimal(18,0) NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE", Storage="_Archive", DbType="Decimal(18,0) NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED", Storage="_Created", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED", Storage="_Modified", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LAST_MODIFIED_BY", Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Заголовок]", Storage="_Title", DbType="NVarChar(255)")]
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
		/// Nullable; when it is null, PubDate falls back to Modified.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Дата публикации]", Storage="_DateOfPublish", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateOfPublish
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Краткое описание]", Storage="_ShortText", DbType="NVarChar(255)")]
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
		/// UpdateCheck.Never leaves this NText column out of the optimistic concurrency comparison
		/// that LINQ to SQL adds to UPDATE and DELETE statements.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Текст]", Storage="_Text", DbType="NText", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Изображение превью]", Storage="_PicturePreview", DbType="NVarChar(255)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Изображение]", Storage="_Picture", DbType="NVarChar(255)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Выводить превью на главную страницу]", Storage="_IsPreviewOnMainPage", DbType="Decimal(18,0)")]
		public System.Nullable<bool> IsPreviewOnMainPage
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
		/// Foreign-key association joined on StatusTypeId = StatusType.Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				// Compares by reference and swaps only the referenced entity; StatusTypeId itself
				// is not written here.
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
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Builds a new PropertyChangedEventArgs on each call, carrying the real property
				// name, unlike SendPropertyChanging.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#region Properties impelmentation

		public string Category {
			// Fixed category label, the same for every news item.
			get { return "Новости"; }
		}

		public string LinkTemplate
		{
			// Holds a single format placeholder, {0}, which the caller fills in.
			get { return "/news/item/{0}/"; }
		}

		public string PDALinkTemplate
		{
			get { return "/pda/news/{0}/"; }
		}

		public string PreviewImage
		{
			// PicturePreviewUrl already yields String.Empty when there is no preview file, so this
			// returns either the full preview URL or an empty string, never null.
			get { return !String.IsNullOrEmpty(PicturePreviewUrl) ? PicturePreviewUrl : String.Empty; }
		}

		public string Description
		{
			get { return ShortText; }
		}

		public DateTime PubDate
		{
			// With DateOfPublish null the row's Modified time is returned instead, so every
			// article has a date to report.
			get { return DateOfPublish.HasValue ? DateOfPublish.Value : Modified; }
		}

		public ArticleType ArticleType
		{
			get { return global::ArticleType.News; }
		}

		public string CategoryLink {
			get { return "/allnews/"; } }

	#endregion
	
		private void OnLoaded()
		{
		}
		/// <summary>
		/// Gives a new article its defaults: visible, not archived, published status. It writes the
		/// fields directly and skips the setters, so no change events fire. LINQ to SQL also calls
		/// the constructor when it materializes rows, so this query runs for loaded articles too,
		/// before column values overwrite the defaults.
		/// </summary>
		private void OnCreated()
		{
			_Visible = true;
			_Archive = false;
			_StatusTypeId = StatusTypeHelper.Published.Id;
			// Single throws unless StatusTypes holds exactly one row with this Id.
			_StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);


		}
		/// <summary>
		/// Decimal view of the CONTENT_ITEM_ID column, routed through Id so change events still
		/// fire. The explicit cast drops any fractional part and throws OverflowException outside
		/// the int range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID
		{
			get { return Id; }
			set { Id = (int) value; }
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED")]
		public System.DateTime MODIFIED
		{
			get { return Modified; }
			set { Modified = value; }
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED")]
		public System.DateTime CREATED
		{
			get { return Created; }
			set { Created = value; }
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE")]
		public decimal ARCHIVE
		{
			get { return Archive ? 1 : 0; }
			// Only exactly 1 maps to true; 0, 2 or any other value sets Archive to false. The same
			// rule applies to VISIBLE.
			set { Archive = value == 1 ? true : false; }
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE")]
		public decimal VISIBLE
		{
			get { return Visible ? 1 : 0; }
			set { Visible = value == 1 ? true : false; }
		}
		
		private string _PicturePreviewUrl;

		private string _PicturePreviewUploadPath;

		private string _PictureUrl;

		private string _PictureUploadPath;

		public string PicturePreviewUrl
		{
			get
			{
				// Returns empty without touching the context when there is no file name.
				if (String.IsNullOrEmpty(PicturePreview)) return String.Empty; else {
					if (_PicturePreviewUrl == null) _PicturePreviewUrl = String.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1210), PicturePreview);
					return _PicturePreviewUrl; }
			}
		}

		public string PicturePreviewUploadPath
		{
			get
			{
				// Resolved on first read and cached for the life of the object; it does not depend
				// on whether a file name is set.
				if (_PicturePreviewUploadPath == null) _PicturePreviewUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1210);
				return _PicturePreviewUploadPath; 
			}
		}

		public string PictureUrl
		{
			get
			{
				if (String.IsNullOrEmpty(Picture)) return String.Empty; else {
					// Same scheme as PicturePreviewUrl, but for the full-size Picture column and
					// attribute 1299.
					if (_PictureUrl == null) _PictureUrl = String.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1299), Picture);
					return _PictureUrl; }
			}
		}

		public string PictureUploadPath
		{
			get
			{
				if (_PictureUploadPath == null) _PictureUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1299);
				return _PictureUploadPath;
			}
		}
	}
#pragma warning restore 1591
