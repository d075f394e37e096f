/*
 * Maps one photo record to a LINQ to SQL row and gathers the static queries and deletes that work
 * on such photos and their albums. Instance members track changes and keep the Album, StatusType
 * and tag-link associations in step with their foreign keys. Every static method goes through the
 * one shared LinqHelper.Context. Delete and insert calls only queue work in that context until
 * SubmitChanges runs, and SubmitChanges commits everything pending in it, not just the current
 * method's changes. Files and folders on disk are touched only after a successful submit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Web;
using Quantumart.QPublishing.Database;
using Common;
using DataLayer;
using SELBEVAN.Verticals.Infinity.Entities;

/// <summary>
/// Mapped to dbo.CONTENT_324_LIVE. Construction reaches LinqHelper.Context at once, because
/// OnCreated loads the default StatusType, so an instance cannot be created without a working
/// context.
/// </summary>
[Table(Name = "dbo.CONTENT_324_LIVE")]
public class PhotoGallery : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
{
    #region Поля и свойства LINQ to SQL

    /// <summary>
    /// One shared instance with an empty property name is reused for every PropertyChanging raise,
    /// so listeners learn that something is about to change but not which property.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

    /// <summary>
    /// The Column attributes name these fields as Storage, so LINQ to SQL writes them directly when
    /// loading rows and bypasses the setters and their notifications.
    /// </summary>
    private int _Id;
    private int _StatusTypeId;
    private bool _Visible;
    private bool _Archive;
    private DateTime _Created;
    private DateTime _Modified;
    private int _LastModifiedBy;
    private string _Name;
    private string _Photo;
    /// <summary>
    /// _Album holds the foreign key value behind Album_ID, while _Album1 holds the loaded Album
    /// entity; the Album setter keeps the two in agreement.
    /// </summary>
    private int? _Album;
    private string _Description;
    private DateTime? _ChangeDate;
    private EntityRef<Album> _Album1;
    private EntitySet<PhotoGalleryToTag> _PhotoGalleryToTags;
    private EntityRef<StatusType> _StatusType;

    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The EntitySet is given the attach and detach callbacks so links added to or removed from the
    /// collection get their back-reference set or cleared. OnCreated then applies the defaults.
    /// </summary>
    public PhotoGallery()
    {
        _Album1 = default(EntityRef<Album>);
        _PhotoGalleryToTags = new EntitySet<PhotoGalleryToTag>(attach_PhotoGalleryToTags, detach_PhotoGalleryToTags);
        _StatusType = default(EntityRef<StatusType>);
        OnCreated();
    }

    /// <summary>
    /// Id is filled by the database identity; AutoSync.OnInsert reads the generated value back
    /// after insert, so it stays 0 until SubmitChanges has run for a new photo.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id
    {
        get
        {
            return _Id;
        }
        set
        {
            // Each setter follows the same order: it returns early when the value is unchanged,
            // raises Changing before the write so the change tracker can keep the original, then
            // raises Changed with the property name.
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
        get
        {
            return _StatusTypeId;
        }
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
    /// The column is declared Decimal while the property is bool; the decimal VISIBLE and ARCHIVE
    /// properties further down convert between the two forms.
    /// </summary>
    [Column(Name = "VISIBLE", Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL")]
    public bool Visible
    {
        get
        {
            return _Visible;
        }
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
        get
        {
            return _Archive;
        }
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
        get
        {
            return _Created;
        }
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
        get
        {
            return _Modified;
        }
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
        get
        {
            return _LastModifiedBy;
        }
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
    /// The column names are bracketed so SQL accepts names that contain spaces and non-Latin
    /// letters.
    /// </summary>
    [Column(Name = "[Название]", Storage = "_Name", DbType = "NVarChar(255)")]
    public string Name
    {
        get
        {
            return _Name;
        }
        set
        {
            if (_Name != value)
            {
                SendPropertyChanging();
                _Name = value;
                SendPropertyChanged("Name");
            }
        }
    }

    [Column(Name = "[Фото]", Storage = "_Photo", DbType = "NVarChar(255)")]
    public string Photo
    {
        get
        {
            return _Photo;
        }
        set
        {
            if (_Photo != value)
            {
                SendPropertyChanging();
                _Photo = value;
                SendPropertyChanged("Photo");
            }
        }
    }

    [Column(Name = "[Альбом]", Storage = "_Album", DbType = "Decimal(18,0)")]
    public int? Album_ID
    {
        get
        {
            return _Album;
        }
        set
        {
            if (_Album != value)
            {
                SendPropertyChanging();
                _Album = value;
                SendPropertyChanged("Album_ID");
            }
        }
    }

    /// <summary>
    /// UpdateCheck.Never keeps this NText column out of the optimistic concurrency comparison that
    /// LINQ to SQL adds to UPDATE and DELETE statements.
    /// </summary>
    [Column(Name = "[Описание]", Storage = "_Description", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
    public string Description
    {
        get
        {
            return _Description;
        }
        set
        {
            if (_Description != value)
            {
                SendPropertyChanging();
                _Description = value;
                SendPropertyChanged("Description");
            }
        }
    }

    [Column(Name = "[Дата добавления]", Storage = "_ChangeDate", DbType = "DateTime")]
    public DateTime? ChangeDate
    {
        get
        {
            return _ChangeDate;
        }
        set
        {
            if (_ChangeDate != value)
            {
                SendPropertyChanging();
                _ChangeDate = value;
                SendPropertyChanged("ChangeDate");
            }
        }
    }

    /// <summary>
    /// Keeps both sides of the relation consistent. For example, moving a photo from album 5 to
    /// album 7 removes it from album 5's PhotoGalleries, adds it to album 7's, and sets Album_ID to
    /// 7. Assigning null leaves Album_ID null.
    /// </summary>
    [Association(Name = "Album_PhotoGallery", Storage = "_Album1", ThisKey = "Album_ID", OtherKey = "Id", IsForeignKey = true)]
    public Album Album
    {
        get
        {
            return _Album1.Entity;
        }
        set
        {
            Album previousValue = _Album1.Entity;
            // The HasLoadedOrAssignedValue test makes the first assignment run even when it equals
            // the current unloaded value.
            if (previousValue != value || !_Album1.HasLoadedOrAssignedValue)
            {
                SendPropertyChanging();
                // The own reference is cleared before the old album's collection is updated.
                if (previousValue != null)
                {
                    _Album1.Entity = null;
                    previousValue.PhotoGalleries.Remove(this);
                }
                _Album1.Entity = value;
                if (value != null)
                {
                    value.PhotoGalleries.Add(this);
                    _Album = value.Id;
                }
                else
                {
                    _Album = default(int?);
                }
                SendPropertyChanged("Album");
            }
        }
    }

    /// <summary>
    /// The setter replaces the contents through Assign, so the attach and detach callbacks run for
    /// each link that comes or goes.
    /// </summary>
    [Association(Name = "PhotoGallery_44", Storage = "_PhotoGalleryToTags", ThisKey = "Id", OtherKey = "PhotoGallery_ID")]
    public EntitySet<PhotoGalleryToTag> PhotoGalleryToTags
    {
        get
        {
            return _PhotoGalleryToTags;
        }
        set
        {
            _PhotoGalleryToTags.Assign(value);
        }
    }

    /// <summary>
    /// Only the entity reference is replaced here. Notifications are raised only when the new
    /// reference differs from the current one.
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
            if (_StatusType.Entity != value)
            {
                SendPropertyChanging();
                _StatusType.Entity = value;
                SendPropertyChanged("StatusType");
            }
        }
    }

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
    /// Called by the EntitySet when a link is added; it points the link back at this photo.
    /// </summary>
    private void attach_PhotoGalleryToTags(PhotoGalleryToTag entity)
    {
        SendPropertyChanging();
        entity.PhotoGallery = this;
    }

    /// <summary>
    /// Called when a link leaves the set; it clears the link's reference to this photo.
    /// </summary>
    private void detach_PhotoGalleryToTags(PhotoGalleryToTag entity)
    {
        SendPropertyChanging();
        entity.PhotoGallery = null;
    }

    #endregion

    #region Слежка за свойствами

    #region Обработчики событий

    private void OnLoaded()
    {
    }

    /// <summary>
    /// Вызывается при каждом создании экземпляра конструктором.
    /// </summary>
    private void OnCreated()
    {
        // The defaults are written to the fields directly, so no change notifications fire for
        // them during construction.
        _Visible = true;
        _Archive = false;
        _StatusTypeId = Common.Consts.WephSiteStatusId;
        // Single runs a query for every new instance. It throws InvalidOperationException when no
        // status row, or more than one, has Common.Consts.WephSiteStatusId.
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }

    #endregion

    #region Поля

    /// <summary>
    /// Built lazily by the Tags getter and reused for the life of the instance.
    /// </summary>
    private ListSelector<PhotoGalleryToTag, Tag> _Tags = null;

    /// <summary>
    /// Caches the result of PhotoUrl after the first non-empty access.
    /// </summary>
    private string _PhotoUrl;

    private string _PhotoUploadPath;

    #endregion

    #endregion

    #region Дары

    /// <summary>
    /// 
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID
    {
        get
        {
            return this.Id;
        }
        set
        {
            // Explicit decimal-to-int conversion truncates toward zero, so 12.9 becomes 12. Values
            // outside the int range throw OverflowException.
            this.Id = (int)value;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "MODIFIED")]
    public System.DateTime MODIFIED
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

    /// <summary>
    /// 
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CREATED")]
    public System.DateTime CREATED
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
    /// 
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ARCHIVE")]
    public decimal ARCHIVE
    {
        get
        {
            return this.Archive ? 1 : 0;
        }
        set
        {
            // Only exactly 1 maps to true; 0, 2 and 0.5 all give false.
            this.Archive = value == 1 ? true : false;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "VISIBLE")]
    public decimal VISIBLE
    {
        get
        {
            return this.Visible ? 1 : 0;
        }
        set
        {
            // Same rule as ARCHIVE: only 1 is read as visible.
            this.Visible = value == 1 ? true : false;
        }
    }

    /// <summary>
    /// Гиве корректните тагс
    /// </summary>
    public ListSelector<PhotoGalleryToTag, Tag> Tags
    {
        get
        {
            // Wraps a binding list of the link rows, exposes each link's Tag, and passes two
            // callbacks: the first handles a tag being added, the second a tag being removed.
            if (_Tags == null)
                _Tags = PhotoGalleryToTags.GetNewBindingList().AsListSelector<PhotoGalleryToTag, Tag>(od => od.Tag, (ods, p) =>
                {
                    // Adding a tag that already has a link is ignored, so duplicates are not
                    // created; only a real addition stamps Modified with the local time.
                    var query = ods.Where(od => od.Tag_ID == p.Id);
                    if (query.Count() == 0)
                    {
                        this.Modified = DateTime.Now;
                        // The new link takes the current Id, which is 0 while the photo has not
                        // yet been inserted.
                        ods.Add(new PhotoGalleryToTag()
                        {
                            PhotoGallery_ID = Id,
                            Tag = p
                        });
                    }
                }, (ods, p) =>
                {
                    // Removing a tag with no link does nothing. Otherwise the link is queued for
                    // deletion in the shared context and dropped from the local list; the row goes
                    // only at the next SubmitChanges.
                    var query = ods.Where(od => od.Tag_ID == p.Id);
                    if (query.Count() > 0)
                    {
                        this.Modified = DateTime.Now;
                        // Single throws if two links carry the same tag id.
                        var link = query.Single();
                        LinqHelper.Context.PhotoGalleryToTags.DeleteOnSubmit(link);
                        link.SaveRemovingInstruction();
                        ods.Remove(link);
                    }
                });
            return _Tags;
        }
    }

    #region Дополнительные деяния

    /// <summary>
    /// Тагс ИДс
    /// </summary>
    public string[] TagsIDs
    {
        get
        {
            // Builds the string ids afresh from Tags on every access.
            return Tags.Select(n => n.Id.ToString()).ToArray();
        }
    }

    public string TagsString
    {
        get
        {
            // Tags with ids 3 and 8 give "3,8"; a photo with no tags gives an empty string.
            return string.Join(",", TagsIDs.ToArray());
        }
    }

    public string PhotoUrl
    {
        get
        {
            // With no Photo the URL is empty and nothing is cached, so a later Photo value is
            // still picked up.
            if (string.IsNullOrEmpty(Photo))
                return string.Empty;
            // The URL is the base URL for file attribute 1314, a slash, and Photo. It is computed
            // once and then reused even if Photo changes later.
            if (_PhotoUrl ==  null)
                _PhotoUrl = string.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1314), Photo);
            return _PhotoUrl;
        }
    }

    public string PhotoUploadPath
    {
        get
        {
            // The upload directory for attribute 1314 does not depend on the photo, so it is
            // cached on first use.
            if (_PhotoUploadPath == null)
                _PhotoUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1314);
            return _PhotoUploadPath;
        }
    }


    #endregion

    #endregion

    #region Методы

    #region Select

    /// <summary>
    /// </summary>
    /// <param name="startIndex"></param>
    /// <param name="pageSize"></param>
    /// <param name="filter"></param>
    /// <returns></returns>
    public static List<PhotoGallery> SelectPhotoGallery(int startIndex, int pageSize, string filter)
    {
        List<PhotoGallery> photoGalleries;

        // An empty filter, or one that is only "%%", returns an empty list without querying.
        if (string.IsNullOrEmpty(filter) || filter.Equals("%%"))
            return new List<PhotoGallery>();

        // filter is used as a raw SQL LIKE pattern, so callers supply the wildcards, for example
        // "%sea%". A photo matches on its own Name or on the name of any linked tag. Skip and Take
        // page the result: startIndex 20 with pageSize 10 gives the 21st to 30th matches.
        photoGalleries = LinqHelper.Context.PhotoGalleries.Where(p =>
                                                                 SqlMethods.Like(p.Name, filter) ||
                                                                 p.PhotoGalleryToTags.Any(
                                                                     t => t.PhotoGallery_ID == p.Id && SqlMethods.Like(t.Tag.Name, filter))).Skip(startIndex).Take(pageSize).ToList();

        return photoGalleries;
    }

    public static int SelectPhotoGalleryCount(string filter)
    {
        int count;

        // Uses the same guard and predicate as SelectPhotoGallery, so the count agrees with the
        // pages it returns.
        if (string.IsNullOrEmpty(filter) || filter.Equals("%%"))
            return 0;

        count = LinqHelper.Context.PhotoGalleries.Where(p =>
                                                        SqlMethods.Like(p.Name, filter) ||
                                                        p.PhotoGalleryToTags.Any(
                                                            t => t.PhotoGallery_ID == p.Id && SqlMethods.Like(t.Tag.Name, filter)))
            .Count();

        return count;
    }

    /// <summary>
    /// Гет фотогаллерй
    /// </summary>
    /// <param name="startIndex"></param>
    /// <param name="pageSize"></param>
    /// <param name="albumId"></param>
    /// <returns></returns>
    public static List<PhotoGallery> GetPhotoGallery(int startIndex, int pageSize, int albumId)
    {
        // Unlike most queries below, this one and GetCount do not apply ForFrontEnd.
        List<PhotoGallery> photoGalleries =
            LinqHelper.Context.PhotoGalleries.Where(p => p.Album_ID == albumId).Skip(startIndex).Take(pageSize).ToList();
        return photoGalleries;
    }

    /// <summary>
    /// Гет каунт
    /// </summary>
    /// <param name="albumId"></param>
    /// <returns></returns>
    public static int GetCount(int albumId)
    {
        return LinqHelper.Context.PhotoGalleries.Where(p => p.Album_ID == albumId).Count();
    }

    /// <summary>
    /// Гетс латес фотосбй усер ид
    /// </summary>
    /// <param name="user_id"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public static List<PhotoGallery> GetLatesPhotosByUserID(int user_id, int count)
    {
        // The matching albums are loaded into memory first, and their list is then used in the
        // photo query. No matching albums means an empty result. The newest ChangeDate comes
        // first, and count limits the size.
        List<Album> albums = LinqHelper.Context.Albums.ForFrontEnd().Where(a => a.User_ID == user_id && a.IsPhotoAlbum == true && a.IsVisible == true).ToList();

        // Same shape as the company variant below; only the album filter differs.
        return LinqHelper.Context.PhotoGalleries.ForFrontEnd().Where(pg => albums.Contains(pg.Album)).OrderByDescending(pg => pg.ChangeDate).Take(count).ToList();
    }

    /// <summary>
    /// Гетс латес фотосбй компани ид
    /// </summary>
    /// <param name="company_id"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public static List<PhotoGallery> GetLatesPhotosByCompanyID(int company_id, int count)
    {
        List<Album> albums = LinqHelper.Context.Albums.ForFrontEnd().Where(a => a.Company_ID == company_id && a.IsPhotoAlbum == true && a.IsVisible == true).ToList();

        return LinqHelper.Context.PhotoGalleries.ForFrontEnd().Where(pg => albums.Contains(pg.Album)).OrderByDescending(pg => pg.ChangeDate).Take(count).ToList();
    }

    /// <summary>
    /// Гетс фотогаллерй
    /// </summary>
    /// <param name="album_id"></param>
    /// <returns></returns>
    public static List<PhotoGallery> GetPhotoGalleryByAlbumID(int album_id)
    {
        return LinqHelper.Context.PhotoGalleries.ForFrontEnd().Where(pg => pg.Album_ID == album_id).ToList();
    }

    /// <summary>
    /// Гетс альбум
    /// </summary>
    /// <param name="album_id"></param>
    /// <returns></returns>
    public static Album GetAlbumByID(int album_id)
    {
        // Single throws InvalidOperationException when no front-end album has this id.
        return LinqHelper.Context.Albums.ForFrontEnd().Where(pa => pa.Id == album_id).Single();
    }

    /// <summary>
    /// Гетс альбум
    /// </summary>
    /// <param name="name"></param>
    /// <param name="user_id"></param>
    /// <returns></returns>
    public static Album GetAlbumByNameAndUser(string name, int user_id)
    {
        // Returns the first visible album with this exact name for the user, or null. The query
        // sets no order, so with duplicate names the choice is not fixed.
        List<Album> albums = LinqHelper.Context.Albums.ForFrontEnd().Where(pa => pa.Name == name && pa.User_ID == user_id && pa.IsVisible == true).ToList();
        if (albums.Count > 0)
        {
            return albums[0];
        }
        else
            return null;
    }

    /// <summary>
    /// Гетс фотогаллерй бй дь
    /// </summary>
    /// <param name="photo_id"></param>
    /// <returns></returns>
    public static PhotoGallery GetPhotoGalleryById(int photo_id)
    {
        // Returns null when no photo has this id or when it has no album; Single semantics throw
        // if more than one row matches.
        return LinqHelper.Context.PhotoGalleries.ForFrontEnd().Where(pg => pg.Id == photo_id && pg.Album != null).SingleOrDefault();
    }

    /// <summary>
    /// Гетс фотогаллерй бй патх
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static PhotoGallery GetPhotoGalleryByPath(string path)
    {
        // Looks up a photo by its stored Photo path; returns the first match or null.
        List<PhotoGallery> photoGalleries = LinqHelper.Context.PhotoGalleries.ForFrontEnd().Where(pg => pg.Photo == path && pg.Album != null).ToList();
        if (photoGalleries.Count > 0)
        {
            return photoGalleries[0];
        }
        else
            return null;
    }

    /// <summary>
    /// Гетс латест фото
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    public static List<PhotoGallery> GetLatestPhoto(int count)
    {
        return LinqHelper.Context.PhotoGalleries.ForFrontEnd().Where(pg => pg.Album.IsVisible == true).OrderByDescending(pg => pg.ChangeDate).Take(count).ToList();
    }

    /// <summary>
    /// Гетс латест фото бй усер ид
    /// </summary>
    /// <param name="count"></param>
    /// <param name="user_id"></param>
    /// <returns></returns>
    public static List<PhotoGallery> GetLatestPhotoByUserId(int count, int user_id)
    {
        return LinqHelper.Context.PhotoGalleries.ForFrontEnd().Where(pg => pg.Album.User_ID == user_id && pg.Album.IsVisible == true).OrderByDescending(pg => pg.ChangeDate).Take(count).ToList();
    }

    /// <summary>
    /// Гетс латест альбумс бй усер ид
    /// </summary>
    /// <param name="user_id"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public static List<Album> GetLatesAlbumsByUserId(int user_id, int count)
    {
        return LinqHelper.Context.Albums.ForFrontEnd().Where(al => al.User_ID == user_id && al.IsPhotoAlbum == true && al.IsVisible == true).Take(count).ToList();
    }

    /// <summary>
    /// Гет фотос усер ид
    /// </summary>
    /// <param name="user_id"></param>
    /// <returns></returns>
    public static int GetPhotoCountByUserId(int user_id)
    {
        return LinqHelper.Context.PhotoGalleries.ForFrontEnd().Where(pg => pg.Album.User_ID == user_id && pg.Album.IsVisible == true).Count();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="company_id"></param>
    /// <returns></returns>
    public static int GetPhotoCountByCompanyId(int company_id)
    {
        return LinqHelper.Context.PhotoGalleries.ForFrontEnd().Where(pg => pg.Album.Company_ID == company_id && pg.Album.IsVisible == true).Count();
    }

    /// <summary>
    /// Search - поиск по фотографиям
    /// </summary>
    /// <param name="startIndex">стартовый индекс</param>
    /// <param name="count">кол-во</param>
    /// <returns>набор найденных фотографий</returns>
    public static List<PhotoGallery> Search(string s_name, int startIndex, int count)
    {
        // Contains becomes a SQL LIKE search within Name or Description. Only photos in visible
        // albums count, paged by startIndex and count.
        return LinqHelper.Context.PhotoGalleries.ForFrontEnd().Where(q => (q.Name.Contains(s_name) || q.Description.Contains(s_name)) && q.Album.IsVisible == true).Skip(startIndex).Take(count).ToList();

    }

    /// <summary>
    /// Search - поиск по фотографиям, общее кол-во
    /// </summary>
    /// <returns>кол-во найденных фотографий</returns>
    public static int SearchCount(string s_name)
    {
        // Same predicate as Search, so the total agrees with its pages.
        return LinqHelper.Context.PhotoGalleries.ForFrontEnd().Where(q => (q.Name.Contains(s_name) || q.Description.Contains(s_name)) && q.Album.IsVisible == true).Count();
    }

    #endregion

    #region Remove

    /// <summary>
    /// Ремове фотогаллерй фром альбум
    /// </summary>
    /// <param name="album_id"></param>
    public static void RemoveAlbumAndPhotosByAlbumID(int album_id, bool IsRemovePhysically)
    {
        // The photos and the album are queued first and committed together by one SubmitChanges.
        LinqHelper.Context.PhotoGalleries.DeleteAllOnSubmit(GetPhotoGalleryByAlbumID(album_id));

        Album album = GetAlbumByID(album_id);
        if (album != null)
        {
            LinqHelper.Context.Albums.DeleteOnSubmit(album);
            // The folder is removed only when IsRemovePhysically is set, and only after the
            // database commit succeeded. Its path joins site root, both config values and the
            // album id with no separator added, and Delete(true) removes all its contents.
            LinqHelper.Context.SubmitChanges();
            //Удалить содержимое
            if (IsRemovePhysically)
            {
                //Удалить папку
                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(String.Format("{0}{1}{2}{3}", HttpContext.Current.Server.MapPath("/"), Common.Config.userImagesGlobal, Common.Config.userPhotoAlbums, album_id));
                if (dirInfo.Exists)
                {
                    dirInfo.Delete(true);
                }                
            }
        }

    }

    /// <summary>
    /// Ремове фотогаллерй бй патх
    /// </summary>
    /// <param name="path"></param>
    public static void RemovePhotoByPhotoWithThumbByPath(string path, string thumb_path)
    {
        // Finds the row by stored path, deletes it and commits, then removes the photo file, the
        // thumbnail given by thumb_path, and the thumb1_ sibling of the photo.
        PhotoGallery photo = GetPhotoGalleryByPath(path);

        if (photo != null)
        {
            LinqHelper.Context.PhotoGalleries.DeleteOnSubmit(photo);

            LinqHelper.Context.SubmitChanges();

            //Удалить файлы
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(String.Format("{0}{1}{2}", HttpContext.Current.Server.MapPath("/"), Common.Config.userImagesGlobal, photo.Photo));
            // The main file path is not passed through IsInsideFolder; FileInfo.Delete does not
            // throw when the file is absent.
            fileInfo.Delete();

            string imagesFolder = String.Format("{0}{1}", HttpContext.Current.Server.MapPath("/"), Common.Config.userImagesGlobal);
            System.IO.FileInfo FileInfoThumb = new System.IO.FileInfo(String.Format("{0}{1}{2}", HttpContext.Current.Server.MapPath("/"), Common.Config.userImagesGlobal, thumb_path));
            // The caller-supplied thumb_path is deleted only when its resolved full path lies
            // under the user images folder.
            if (IsInsideFolder(FileInfoThumb.FullName, imagesFolder))
                FileInfoThumb.Delete();

            // For Photo "albums/7/sea.jpg" this gives "albums/7/thumb1_sea.jpg". A Photo without
            // '/' makes LastIndexOf return -1, and Remove(-1) throws ArgumentOutOfRangeException.
            string _path_thumb1 = photo.Photo.Remove(photo.Photo.LastIndexOf('/')) + "/thumb1_" + photo.Photo.Remove(0, photo.Photo.LastIndexOf('/') + 1);
            System.IO.FileInfo fileInfoThumb1 = new System.IO.FileInfo(String.Format("{0}{1}{2}", HttpContext.Current.Server.MapPath("/"), Common.Config.userImagesGlobal, _path_thumb1));
            if (fileInfoThumb1.Exists)
                fileInfoThumb1.Delete();
        }

    }

    /// <summary>
    /// Метод удаляет фотографию
    /// </summary>
    /// <param name="id">ID удаляемой фотографии</param>
    public static void RemovePhotoById(int id)
    {
        // The row deletion, tag unlinking, rating removal and view-count removal are all queued
        // first and committed by one SubmitChanges. RemoveAndDecrementNotUsedTags looks the photo
        // up again by id, so it must run before that submit, while the row still exists.
        PhotoGallery photo = GetPhotoGalleryById(id);

        if (photo != null)
        {
            LinqHelper.Context.PhotoGalleries.DeleteOnSubmit(photo);

            //ремове таг
            RemoveAndDecrementNotUsedTags("", id);
            //Ремове рейтинг
            RemoveRating(id);
            //ремове статистик
            RemoveStatistic(id);

            LinqHelper.Context.SubmitChanges();

            //Удалить файлы
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(String.Format("{0}{1}{2}", HttpContext.Current.Server.MapPath("/"), Common.Config.userImagesGlobal, photo.Photo));
            if (fileInfo.Exists)
                fileInfo.Delete();

            // "albums/7/sea.jpg" gives "albums/7/thumb_sea.jpg"; each derived file is deleted only
            // if it exists.
            string path_thumb = photo.Photo.Remove(photo.Photo.LastIndexOf('/')) + "/thumb_" + photo.Photo.Remove(0, photo.Photo.LastIndexOf('/') + 1);
            System.IO.FileInfo fileInfoThumb = new System.IO.FileInfo(String.Format("{0}{1}{2}", HttpContext.Current.Server.MapPath("/"), Common.Config.userImagesGlobal, path_thumb));
            if (fileInfoThumb.Exists)
                fileInfoThumb.Delete();

            string _path_thumb1 = photo.Photo.Remove(photo.Photo.LastIndexOf('/')) + "/thumb1_" + photo.Photo.Remove(0, photo.Photo.LastIndexOf('/') + 1);
            System.IO.FileInfo fileInfoThumb1 = new System.IO.FileInfo(String.Format("{0}{1}{2}", HttpContext.Current.Server.MapPath("/"), Common.Config.userImagesGlobal, _path_thumb1));
            if (fileInfoThumb1.Exists)
                fileInfoThumb1.Delete();
        }

    }

    /// <summary>
    /// Returns true only when filePath, once resolved, lies inside folder.
    /// </summary>
    private static bool IsInsideFolder(string filePath, string folder)
    {
        // GetFullPath resolves segments such as "..". Trailing slashes are trimmed and exactly one
        // separator is appended, so a folder "C:\site\img" does not match "C:\site\img2\a.jpg".
        string fullFolder = System.IO.Path.GetFullPath(folder).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
        // The prefix test ignores case. For example, "C:\site\img\..\web.config" resolves to
        // "C:\site\web.config" and gives false.
        return System.IO.Path.GetFullPath(filePath).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Both overloads only queue rating deletions for 324 and the photo id; a later SubmitChanges
    /// is needed to apply them.
    /// </summary>
    public static void RemoveRating(PhotoGallery photo)
    {
        List<Rating> rating = Rating.GetAllByContentAndArticle(324, photo.Id);
        foreach (Rating r in rating)
        {
            LinqHelper.Context.Ratings.DeleteOnSubmit(r);
        }
    }

    public static void RemoveRating(int photoId)
    {
        List<Rating> rating = Rating.GetAllByContentAndArticle(324, photoId);
        foreach (Rating r in rating)
        {
            LinqHelper.Context.Ratings.DeleteOnSubmit(r);
        }
    }

    /// <summary>
    /// Only queues deletion of the photo's view-count records; they go at the next SubmitChanges.
    /// </summary>
    public static void RemoveStatistic(int photoId)
    {
        List<ViewCount> statisticRecords = ViewCount.GetAllByContentAndArticle(ViewCount.ViewableContentType.Photo, photoId);
        foreach (ViewCount r in statisticRecords)
        {
            LinqHelper.Context.ViewsCount.DeleteOnSubmit(r);
        }
    }
    /// <summary>
    /// Ремове анд деремент нот усед тагс
    /// </summary>
    /// <param name="tags"></param>
    /// <param name="photo_id"></param>
    public static void RemoveAndDecrementNotUsedTags(string tags, int photo_id)
    {
        // tags is a comma-separated list of tag names to keep; an empty or blank value removes
        // every tag. A photo that cannot be found makes the next line throw
        // NullReferenceException.
        PhotoGallery photo = PhotoGallery.GetPhotoGalleryById(photo_id);

        List<Tag> notUsedIDs = new List<Tag>();

        // tags is trimmed only inside this branch, so a null tags value throws only when the photo
        // has tags.
        if (photo.Tags.Count > 0)
        {
            //ремоватье нот усед тагс
            if (tags.Trim() == "")
                notUsedIDs.AddRange(photo.Tags.Select(t => t).ToList());
            else
            {
                // Each name is trimmed, so " sea , rock" keeps "sea" and "rock". With photo tags
                // sea, sun and rock, only sun is removed.
                var lust_TagID = tags.Trim().Split(',').ToList();
                for (int i = 0; i < lust_TagID.Count; i++)
                {
                    lust_TagID[i] = lust_TagID[i].Trim();
                }

                // Matching is by exact Name with default string equality, so it is case-sensitive.
                for (int i = 0; i < photo.Tags.Count; i++)
                {
                    if (!lust_TagID.Contains(photo.Tags[i].Name))
                        notUsedIDs.Add(photo.Tags[i]);
                }
            }
        }

        foreach (Tag t in notUsedIDs)
        {
            // A removed tag's Count is lowered by one and never below zero: 5 becomes 4, while 0
            // or null becomes 0.
            if (((t.Count) != null) && (t.Count > 0))
                t.Count = t.Count - 1;
            else
                t.Count = 0;
        }
        // The removal goes through the Tags selector only when at least one tag was chosen.
        if (notUsedIDs.Count > 0)
            photo.Tags.Remove(notUsedIDs);
    }
    #endregion

    #region Create

    /// <summary>
    /// Метод добавляет новый альбом в БД
    /// </summary>
    /// <param name="album">альбом</param>
    public static void CreateAlbum(Album album)
    {
        // The folder is named after album.Id, which is read after SubmitChanges. CreateDirectory
        // does nothing when the folder already exists.
        LinqHelper.Context.Albums.InsertOnSubmit(album);
        LinqHelper.Context.SubmitChanges();
        //Создать папку
        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(HttpContext.Current.Server.MapPath(Config.userImagesGlobal + Config.userPhotoAlbums), album.Id.ToString()));
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="photoGallery"></param>
    public static void SavePhotoGallery(PhotoGallery photoGallery)
    {
        // Queues the insert and commits at once, which also commits any other changes pending in
        // the shared context.
        LinqHelper.Context.PhotoGalleries.InsertOnSubmit(photoGallery);
        LinqHelper.Context.SubmitChanges();
    }

    #endregion

    #region Update

    /// <summary>
    /// Метод обновляет фотографию в БД
    /// </summary>
    public static void UpdatePhotoGallery()
    {
        // Commits every tracked change in the shared context, so callers change loaded entities
        // first and then call this.
        LinqHelper.Context.SubmitChanges();
    }

    #endregion       

    #endregion
}
