/*
 * Maps one row of a LINQ to SQL content table to an entity that raises change notifications, and
 * also presents that row as an RSS article. Every mapped property setter follows one sequence:
 * compare, raise PropertyChanging, assign, then raise PropertyChanged with the property name. The
 * constructor calls OnCreated, which sets default flags and a status id, then loads the matching
 * StatusType through the shared LinqHelper.Context. A working context is therefore needed before
 * any instance can be built. The IRssArticle members build picture URLs and upload directories
 * from the same context, and cache them on first use.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;


[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_306_LIVE")]
public class ArticleAndReview : INotifyPropertyChanging, INotifyPropertyChanged, IRssArticle
{
	
	/// <summary>
	/// One instance is shared by every PropertyChanging raise, so no event-args object is allocated
	/// for each change.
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
	/// Holds the associated StatusType row, linked through StatusTypeId; it stays empty until
	/// OnCreated assigns an entity.
	/// </summary>
	private EntityRef<StatusType> _StatusType;

    public ArticleAndReview()
	{
		this._StatusType = default(EntityRef<StatusType>);
		// Runs after the EntityRef is reset, so the entity that OnCreated assigns is the one that
		// remains.
		OnCreated();
	}
	
	/// <summary>
	/// The database generates the key; AutoSync.OnInsert copies the new value back into _Id after
	/// an insert, even though the column is decimal and the property is int.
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
			// Notifies only on a real change, so assigning the current value records nothing.
			// Raising Changing before the assignment lets a listener see the old value first.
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
	/// A decimal column is mapped onto a bool property; the VISIBLE wrapper further down converts
	/// between 1/0 and true/false.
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
	/// UpdateCheck.Never leaves this NText column out of the optimistic concurrency comparison made
	/// when a row is updated.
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
    /// StatusTypeId is the foreign key that points at StatusType.Id; setting this property changes
    /// only the entity held in _StatusType.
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
			// Compares by reference equality, since StatusType does not override the != operator.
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
	
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			// Unlike the Changing event, each Changed event gets new args that carry the property
			// name.
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}

    private void OnLoaded()
    {
       
    }

    /// <summary>
    /// Gives a new row its defaults: visible, not archived, with the site status from
    /// Common.Consts.
    /// </summary>
    private void OnCreated()
    {
        this._Visible = true;
        this._Archive = false;
        this._StatusTypeId = Common.Consts.WephSiteStatusId;
        // Single throws unless exactly one StatusType has that id, so the constructor fails when
        // the row is missing or duplicated.
        this._StatusType.Entity =
            LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
    }


    /// <summary>
    /// Decimal-typed views of the same columns, which forward to the typed properties. The explicit
    /// (int) cast drops any fraction, so 12.9 becomes 12, and it throws OverflowException above
    /// int.MaxValue.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID { get { return Id; } set { Id = (int)value; } }

    [Column(Name = "MODIFIED")]
    public DateTime MODIFIED { get { return Modified; } set { Modified = value; } }

    [Column(Name = "CREATED")]
    public DateTime CREATED { get { return Created; } set { Created = value; } }

    /// <summary>
    /// Reads true as 1 and false as 0; only exactly 1 sets true, so a value of 2 sets Archive to
    /// false.
    /// </summary>
    [Column(Name = "ARCHIVE")]
    public decimal ARCHIVE { get { return Archive ? 1 : 0; } set { Archive = value == 1 ? true : false; } }

    /// <summary>
    /// Uses the same 1/0 conversion as ARCHIVE, so only exactly 1 sets Visible to true.
    /// </summary>
    [Column(Name = "VISIBLE")]
    public decimal VISIBLE { get { return Visible ? 1 : 0; } set { Visible = value == 1 ? true : false; } }


    #region IRssArticle

    private string _PicturePreviewUrl;

    /// <summary>
    /// Returns empty when there is no preview file name. Otherwise it joins the URL for file
    /// attribute 1297 and the name with "/", so base B and "a.jpg" give "B/a.jpg".
    /// </summary>
    public string PicturePreviewUrl
    {
        get
        {
            if (string.IsNullOrEmpty(PicturePreview))
                return string.Empty;

            // The first non-empty result is kept for the lifetime of the object, and later reads
            // return the cached string.
            if (_PicturePreviewUrl == null)
                _PicturePreviewUrl = string.Format("{0}/{1}",
                                                   LinqHelper.Context.Cnn.GetUrlForFileAttribute(1297),
                                                   PicturePreview);

            return _PicturePreviewUrl;
        }
    }

    private string _PicturePreviewUploadPath;

    public string PicturePreviewUploadPath
    {
        get
        {

            // Does not depend on PicturePreview; the directory for attribute 1297 is fetched once
            // and then cached.
            if (_PicturePreviewUploadPath == null)
                _PicturePreviewUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1297);

            return _PicturePreviewUploadPath;
        }
    }

    private string _PictureUrl;
    public string PictureUrl
    {
        get
        {
            // Follows the same rules as PicturePreviewUrl, but uses attribute 1303 and the Picture
            // column.
            if (string.IsNullOrEmpty(Picture))
                return string.Empty;


            if (_PictureUrl == null)
                _PictureUrl = string.Format("{0}/{1}",
                                            LinqHelper.Context.Cnn.GetUrlForFileAttribute(1303),
                                            Picture);

            return _PictureUrl;
        }
    }

    private string _PictureUploadPath;
    public string PictureUploadPath
    {
        get
        {

            // The directory for attribute 1303 is fetched once per instance and then reused.
            if (_PictureUploadPath == null)
                _PictureUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1303);

            return _PictureUploadPath;
        }
    }

    public string Category { get { return "Статьи и Обзоры"; } }

    /// <summary>
    /// Each template holds a {0} placeholder that the caller fills in through string formatting.
    /// </summary>
    public string LinkTemplate { get { return "/articles/item/{0}/"; } }
    public string PDALinkTemplate { get { return "/pda/articles/{0}/"; } }

    public string CategoryLink { get { return "/allarticles/"; } }

    /// <summary>
    /// PicturePreviewUrl never returns null, so the result is either that URL or an empty string.
    /// </summary>
    public string PreviewImage
    {
        get { return !string.IsNullOrEmpty(PicturePreviewUrl) ? PicturePreviewUrl : string.Empty; }
    }

    public ArticleType ArticleType { get { return ArticleType.ArticleAndReview; } }

    public string Description { get { return ShortText; } }

    public DateTime PubDate
    {
        // When there is no publish date, Modified is used, so an unpublished row still sorts by
        // its last edit.
        get { return DateOfPublish.HasValue ? DateOfPublish.Value : Modified; }
    }

    #endregion
}
