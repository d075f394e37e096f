/*
 * Maps one row of the dbo.CONTENT_327_LIVE table to a LINQ to SQL entity for a video that is
 * either a YouTube clip or an uploaded file, and adds static queries and instance helpers around
 * it. The create methods insert rows through the shared LinqHelper.Context and submit at once.
 * File videos start with IsProcessed false and are picked up by GetItemsToConvert. Most listing,
 * top, user, company and video-of-the-day queries show only rows with IsProcessed true and
 * IsProcessError false, and the link properties turn those flags into status images or
 * album-folder URLs. Setters raise PropertyChanging before and PropertyChanged after each real
 * change, which the context's change tracking relies on, and the Tags selector edits the
 * VideoGalleryToTag link rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.IO;
using System.Linq.Expressions;
using Quantumart.QPublishing.Database;
using Common;
using System.Globalization;
using WebSiteSearch;
using DataLayer;

/// <summary>
/// The number in this table name is the same ContentID that GetTopMostRatingVideos uses to filter
/// ratings.
/// </summary>
[Table(Name = "dbo.CONTENT_327_LIVE")]
public class VideoGallery : INotifyPropertyChanging, INotifyPropertyChanged
{
    #region Entity

    /// <summary>
    /// The primary key is set by the database on insert and stays 0 until SubmitChanges, which is
    /// what DeleteVideoFile's Id &gt; 0 test relies on.
    /// </summary>
    private int _Id;
    private int _StatusTypeId;
    private bool _Visible;
    private bool _Archive;
    private DateTime _Created;
    private DateTime _Modified;
    private int _LastModifiedBy;
    private string _Title;
    private string _Preview;
    private string _Description;
    private DateTime? _ChangeDate;
    /// <summary>
    /// _Album holds the raw foreign-key value from the album column, while _Album1 holds the loaded
    /// Album entity; the Album setter keeps the two in step.
    /// </summary>
    private int? _Album;
    private string _TegiOld;
    private bool? _IsYoutube;
    private string _YoutubeCode;
    private string _Videofile;
    private string _PreviewPlayerImage;
    /// <summary>
    /// Nullable, so a new row has no count until UpdateView first stores 1.
    /// </summary>
    private int? _ViewCount;
    /// <summary>
    /// Both processing flags are nullable; the queries compare them with == true or == false, so a
    /// NULL in either column fails both tests and excludes the row.
    /// </summary>
    private bool? _IsProcessed;
    private bool? _IsProcessError;
    private string _ProcessErrorMessage;
    private EntityRef<Album> _Album1;
    /// <summary>
    /// Link rows to tags; the constructor wires attach and detach callbacks into this set.
    /// </summary>
    private EntitySet<VideoGalleryToTag> _VideoGalleryToTags;
    private EntityRef<StatusType> _StatusType;

    public VideoGallery()
    {
        _Album1 = default(EntityRef<Album>);
        // With these callbacks, adding a link row to VideoGalleryToTags points its VideoGallery
        // back at this object, and removing it clears that reference.
        _VideoGalleryToTags = new EntitySet<VideoGalleryToTag>(new Action<VideoGalleryToTag>(attach_VideoGalleryToTags), new Action<VideoGalleryToTag>(detach_VideoGalleryToTags));
        _StatusType = default(EntityRef<StatusType>);
        // This call must come after _StatusType is initialised, because OnCreated assigns
        // _StatusType.Entity.
        OnCreated();
    }

    /// <summary>
    /// AutoSync.OnInsert copies the generated identity back into Id after the insert, so the Create
    /// methods return an object whose Id is already usable.
    /// </summary>
    [Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id
    {
        get { return _Id; }
        set
        {
            // Events are raised only on a real change, so assigning the same value does not mark
            // the entity modified; PropertyChanging fires before the field changes so the context
            // can capture the original value.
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
    /// The column is numeric while the property is bool; the VISIBLE alias near the end exposes the
    /// same column as 1 or 0.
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

    [Column(Name = "[Название]", Storage = "_Title", DbType = "NVarChar(255)")]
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

    [Column(Name = "[Файл изображения]", Storage = "_Preview", DbType = "NVarChar(255)")]
    public string Preview
    {
        get { return _Preview; }
        set
        {
            if (_Preview != value)
            {
                SendPropertyChanging();
                _Preview = value;
                SendPropertyChanged("Preview");
            }
        }
    }

    /// <summary>
    /// UpdateCheck.Never leaves this NText column out of the optimistic concurrency check, so a
    /// concurrent edit to it alone raises no change conflict.
    /// </summary>
    [Column(Name = "[Описание]", Storage = "_Description", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
    public string Description
    {
        get { return _Description; }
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
        get { return _ChangeDate; }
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
    /// Setting Album_ID changes only the raw key and raises events for it; it does not load or
    /// replace the Album entity held in _Album1.
    /// </summary>
    [Column(Name = "[Альбом]", Storage = "_Album", DbType = "Decimal(18,0)")]
    public int? Album_ID
    {
        get { return _Album; }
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

    [Column(Name = "[Теги Old]", Storage = "_TegiOld", DbType = "NVarChar(255)")]
    public string TegiOld
    {
        get { return _TegiOld; }
        set
        {
            if (_TegiOld != value)
            {
                SendPropertyChanging();
                _TegiOld = value;
                SendPropertyChanged("TegiOld");
            }
        }
    }

    /// <summary>
    /// True for clips made by CreateYouTube and false for CreateFile; the link properties treat a
    /// NULL here the same as false.
    /// </summary>
    [Column(Name = "[Ролик Youtube]", Storage = "_IsYoutube", DbType = "Decimal(18,0)")]
    public bool? IsYoutube
    {
        get { return _IsYoutube; }
        set
        {
            if (_IsYoutube != value)
            {
                SendPropertyChanging();
                _IsYoutube = value;
                SendPropertyChanged("IsYoutube");
            }
        }
    }

    [Column(Name = "[Код Youtube]", Storage = "_YoutubeCode", DbType = "NVarChar(255)")]
    public string YoutubeCode
    {
        get { return _YoutubeCode; }
        set
        {
            if (_YoutubeCode != value)
            {
                SendPropertyChanging();
                _YoutubeCode = value;
                SendPropertyChanged("YoutubeCode");
            }
        }
    }

    [Column(Name = "[Видеофайл]", Storage = "_Videofile", DbType = "NVarChar(255)")]
    public string Videofile
    {
        get { return _Videofile; }
        set
        {
            if (_Videofile != value)
            {
                SendPropertyChanging();
                _Videofile = value;
                SendPropertyChanged("Videofile");
            }
        }
    }

    [Column(Name = "[Файл заставки]", Storage = "_PreviewPlayerImage", DbType = "NVarChar(255)")]
    public string PreviewPlayerImage
    {
        get { return _PreviewPlayerImage; }
        set
        {
            if (_PreviewPlayerImage != value)
            {
                SendPropertyChanging();
                _PreviewPlayerImage = value;
                SendPropertyChanged("PreviewPlayerImage");
            }
        }
    }

    [Column(Name = "[Количество просмотров]", Storage = "_ViewCount", DbType = "Decimal(38,0)")]
    public int? ViewCount
    {
        get { return _ViewCount; }
        set
        {
            if (_ViewCount != value)
            {
                SendPropertyChanging();
                _ViewCount = value;
                SendPropertyChanged("ViewCount");
            }
        }
    }

    [Column(Name = "[Файл обработан]", Storage = "_IsProcessed", DbType = "Decimal(18,0)")]
    public bool? IsProcessed
    {
        get { return _IsProcessed; }
        set
        {
            if (_IsProcessed != value)
            {
                SendPropertyChanging();
                _IsProcessed = value;
                SendPropertyChanged("IsProcessed");
            }
        }
    }

    [Column(Name = "[Ошибка обработки файла]", Storage = "_IsProcessError", DbType = "Decimal(18,0)")]
    public bool? IsProcessError
    {
        get { return _IsProcessError; }
        set
        {
            if (_IsProcessError != value)
            {
                SendPropertyChanging();
                _IsProcessError = value;
                SendPropertyChanged("IsProcessError");
            }
        }
    }

    [Column(Name = "[Сообщение об ошибке обработки файла]", Storage = "_ProcessErrorMessage", DbType = "NVarChar(255)")]
    public string ProcessErrorMessage
    {
        get { return _ProcessErrorMessage; }
        set
        {
            if (_ProcessErrorMessage != value)
            {
                SendPropertyChanging();
                _ProcessErrorMessage = value;
                SendPropertyChanged("ProcessErrorMessage");
            }
        }
    }

    /// <summary>
    /// Navigation to the owning album; the album's User_ID or Company_ID is what the user and
    /// company queries use to decide ownership.
    /// </summary>
    [Association(Name = "Album_VideoGallery", Storage = "_Album1", ThisKey = "Album_ID", OtherKey = "Id", IsForeignKey = true)]
    public Album Album
    {
        get { return _Album1.Entity; }
        set
        {
            Album previousValue = _Album1.Entity;
            // The HasLoadedOrAssignedValue test makes the first assignment run even when it is
            // null, so an initializer with Album = null still sets the raw key to null and raises
            // events.
            if (previousValue != value || !_Album1.HasLoadedOrAssignedValue)
            {
                SendPropertyChanging();
                if (previousValue != null)
                {
                    // The reference is cleared before the removal from the old album's collection,
                    // so that if that collection's callback sets Album back to null, this setter
                    // finds no previous value and does not run again.
                    _Album1.Entity = null;
                    previousValue.VideoGalleries.Remove(this);
                }
                _Album1.Entity = value;
                if (value != null)
                {
                    value.VideoGalleries.Add(this);
                    // Keeps Album_ID in step with the entity, so the link properties and queries
                    // on Album_ID see the new album.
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

    [Association(Name = "VideoGallery_52", Storage = "_VideoGalleryToTags", ThisKey = "Id", OtherKey = "VideoGallery_ID")]
    public EntitySet<VideoGalleryToTag> VideoGalleryToTags
    {
        get { return _VideoGalleryToTags; }
        // Assign replaces the contents of the existing set rather than swapping in the passed
        // object, so the tracked set and its callbacks stay in place.
        set { _VideoGalleryToTags.Assign(value); }
    }

    [Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
    public StatusType StatusType
    {
        get { return _StatusType.Entity; }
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

    public event PropertyChangingEventHandler PropertyChanging;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The one shared args object has an empty property name, which reports that some property is
    /// about to change without naming it.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
        if (PropertyChanging != null)
        {
            PropertyChanging(this, emptyChangingEventArgs);
        }
    }

    protected virtual void SendPropertyChanged(string propertyName)
    {
        if (PropertyChanged != null)
        {
            // A new args object for each call carries the property name, for example "Title" when
            // Title changes.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Called by the EntitySet when a link is added: PropertyChanging is raised on this video
    /// first, then the link's back-reference is pointed here.
    /// </summary>
    private void attach_VideoGalleryToTags(VideoGalleryToTag entity)
    {
        SendPropertyChanging();
        entity.VideoGallery = this;
    }

    /// <summary>
    /// Called by the EntitySet when a link is removed: PropertyChanging is raised on this video,
    /// then the link's back-reference is cleared.
    /// </summary>
    private void detach_VideoGalleryToTags(VideoGalleryToTag entity)
    {
        SendPropertyChanging();
        entity.VideoGallery = null;
    }

    #endregion Entity

    #region Methods for convert

    #region ConvertNew

    /// <summary>
    /// Convert new video
    /// </summary>
    public static VideoGallery[] GetItemsToConvert()
    {
        // Returns file videos waiting for conversion. IsProcessed must be exactly false, since
        // NULL does not match, and a file name must be set, which CreateFile leaves unset until
        // UpdateFileName stores it. YouTube clips are created with IsProcessed true and so never
        // appear. The newest ChangeDate comes first, and ToArray runs the query at once.
        return LinqHelper.Context.VideoGalleries.Where(item => (item.IsProcessed == false) &&
                                                               item.Videofile != null).OrderByDescending(item => item.ChangeDate).ToArray();
    }

    #endregion ConvertNew

    #endregion Methods for convert

    #region Methods for work videos

    /// <summary>
    /// Create youtube video
    /// </summary>
    public static VideoGallery CreateYouTube(Member member, string name, string description, string youTubeCode)
    {
        // YouTube clips need no conversion, so they are stored as already processed, without error
        // (every list asks for IsProcessError == false, and NULL never matches). GetVideoAlbum
        // is called with true and receives the member's video album.
        var c = new VideoGallery
                    {
                        Title = name,
                        Description = description,
                        ChangeDate = DateTime.Now,
                        Album = Album.GetVideoAlbum(member, true),
                        IsYoutube = true,
                        YoutubeCode = youTubeCode,
                        IsProcessed = true,
                        IsProcessError = false,
                    };
        LinqHelper.Context.VideoGalleries.InsertOnSubmit(c);
        // Submitting right away also writes any other pending changes held on the shared context.
        LinqHelper.Context.SubmitChanges();
        return c;
    }

    /// <summary>
    /// Same as the member overload, except that the clip goes into the company's video album.
    /// </summary>
    public static VideoGallery CreateYouTube(Company company, string name, string description, string youTubeCode)
    {
        var c = new VideoGallery
        {
            Title = name,
            Description = description,
            ChangeDate = DateTime.Now,
            Album = Album.GetVideoAlbum(company, true),
            IsYoutube = true,
            YoutubeCode = youTubeCode,
            IsProcessed = true,
            IsProcessError = false,
        };
        LinqHelper.Context.VideoGalleries.InsertOnSubmit(c);
        LinqHelper.Context.SubmitChanges();
        return c;
    }

    /// <summary>
    /// Create file video
    /// </summary>
    public static VideoGallery CreateFile(Member member, string name, string description)
    {
        // IsProcessError is left null and Videofile unset. The row stays out of the public lists
        // until processing sets IsProcessed true and IsProcessError false, and out of
        // GetItemsToConvert until UpdateFileName stores a file name.
        var c = new VideoGallery
        {
            Title = name,
            Description = description,
            ChangeDate = DateTime.Now,
            Album = Album.GetVideoAlbum(member, true),
            IsProcessed = false,
            IsYoutube = false
        };
        LinqHelper.Context.VideoGalleries.InsertOnSubmit(c);
        LinqHelper.Context.SubmitChanges();
        return c;
    }

    /// <summary>
    /// Create file video
    /// </summary>
    public static VideoGallery CreateFile(Company company, string name, string description)
    {
        // Company counterpart of the member CreateFile; it differs only in the album it asks
        // GetVideoAlbum for.
        var c = new VideoGallery
        {
            Title = name,
            Description = description,
            ChangeDate = DateTime.Now,
            Album = Album.GetVideoAlbum(company, true),
            IsProcessed = false,
            IsYoutube = false
        };
        LinqHelper.Context.VideoGalleries.InsertOnSubmit(c);
        LinqHelper.Context.SubmitChanges();
        return c;
    }



    /// <summary>
    /// Update file name
    /// </summary>
    public void UpdateFileName(string fileName)
    {
        // Once a file name is set while IsProcessed is still false, the row qualifies for
        // GetItemsToConvert. SubmitChanges also saves any other pending changes on the shared
        // context.
        this.Videofile = fileName;
        LinqHelper.Context.SubmitChanges();
    }

    /// <summary>
    /// Counts the same list that GetItems pages through for a given itemType and param, so a pager
    /// can use the two together. An unknown itemType, including null, falls to the latest-videos
    /// list. A param that isn't an integer for user or company, or is empty for tag or search,
    /// gives 0.
    /// </summary>
    public static int GetItemsCount(string itemType, string param)
    {
        switch (itemType)
        {
            case "views":
                // Passing 0 asks for the whole list, since the top methods apply Take only when
                // count is greater than 0.
                return GetTopMostViewsVideos(0).Count();
            case "rating":
                return GetTopMostRatingVideos(0).Count();
            case "comments":
                return GetTopMostCommentsVideos(0).Count();
            case "user":
                int memberId;
                return int.TryParse(param, out memberId) ? GetUserVideos(memberId).Count() : 0;
            case "company":
                int companyId;
                return int.TryParse(param, out companyId) ? GetCompanyVideos(companyId).Count() : 0;
            case "tag":
                // Tag and text search use the WebSiteSearch classes rather than a LINQ query, and
                // their GetCount supplies the total.
                return string.IsNullOrEmpty(param) ? 0 : new VideoSearchTagOnly().GetCount(param);
            case "search":
                return string.IsNullOrEmpty(param) ? 0 : new VideoSearch().GetCount(param);
            default:
                return GetTopTheLastVideos(0).Count();
        }
    }

    /// <summary>
    /// Pages a list with Skip(startIndex).Take(pageSize): for example, startIndex 20 and pageSize
    /// 10 give items 21 to 30 in the list's order. Where GetItemsCount returns 0 for a bad param,
    /// this returns null rather than an empty query, so callers must check for null.
    /// </summary>
    public static IQueryable<VideoGallery> GetItems(string itemType, string param, int pageSize, int startIndex)
    {
        switch (itemType)
        {
            case "views":
                return GetTopMostViewsVideos(0).Skip(startIndex).Take(pageSize);
            case "rating":
                return GetTopMostRatingVideos(0).Skip(startIndex).Take(pageSize);
            case "comments":
                return GetTopMostCommentsVideos(0).Skip(startIndex).Take(pageSize);
            case "user":
                int memberId;
                return int.TryParse(param, out memberId) ? GetUserVideos(memberId).Skip(startIndex).Take(pageSize) : null;
            case "company":
                int companyId;
                return int.TryParse(param, out companyId) ? GetCompanyVideos(companyId).Skip(startIndex).Take(pageSize) : null;
            case "tag":
                // DoSearch already pages by startIndex and pageSize, so AsQueryable only wraps its
                // results and adds no further Skip or Take.
                return string.IsNullOrEmpty(param) ? null : new VideoSearchTagOnly().DoSearch(param, startIndex, pageSize).AsQueryable();
            case "search":
                return string.IsNullOrEmpty(param) ? null : new VideoSearch().DoSearch(param, startIndex, pageSize).AsQueryable();
            default:
                return GetTopTheLastVideos(0).Skip(startIndex).Take(pageSize);
        }
    }

    public static IQueryable<VideoGallery> GetTopTheLastVideos(int count)
    {
        // Finished videos with the newest ChangeDate first and ties broken by the higher
        // ViewCount. A count of 0 or less returns the whole ordered query; count 5 gives the five
        // newest.
        var result = LinqHelper.Context.VideoGalleries.Where(item => (item.IsProcessed == true &&
                                                                     item.IsProcessError == false)).
                                                                    OrderByDescending(item => item.ChangeDate).
                                                                    ThenByDescending(item => item.ViewCount);
        if (count > 0) return result.Take(count);
        return result;
    }

    public static IQueryable<VideoGallery> GetTopMostViewsVideos(int count)
    {
        // Finished videos with the highest ViewCount first and ties broken by the newer
        // ChangeDate; in SQL Server a NULL count sorts after every number in descending order.
        var result = LinqHelper.Context.VideoGalleries.Where(item => (item.IsProcessed == true &&
                                                     item.IsProcessError == false)).
                                                    OrderByDescending(item => item.ViewCount).
                                                    ThenByDescending(item => item.ChangeDate);
        if (count > 0) return result.Take(count);
        return result;
    }

    public static IQueryable<VideoGallery> GetTopMostRatingVideos(int count)
    {
        // Ratings for several contents share one table, so only rows with ContentID 327 are taken.
        // They are then grouped per ArticleID, which is joined to the video Id below.
        var ratingVideo = LinqHelper.Context.Ratings.Where(rating => rating.ContentID == 327).GroupBy(rating => rating.ArticleID);
        // The Value entries of each group are summed; for example, votes of 5, 4 and -1 on one
        // video give a rating of 8.
        var i = from grp in ratingVideo select new { ArticleId = grp.Key, Rating = grp.Sum(item => item.Value) };
        // The inner join drops rating groups with no matching video row, and videos that have no
        // ratings never appear in this list.
        var result = (from rating in i.OrderByDescending(x => x.Rating)
                      join video in LinqHelper.Context.VideoGalleries on rating.ArticleId equals video.Id
                      select video).Where(item => item.IsProcessed == true && item.IsProcessError == false);
        if (count > 0) return result.Take(count);
        return result;
    }

    public static IQueryable<VideoGallery> GetTopMostCommentsVideos(int count)
    {
        // Comment rows hold their content type as text, so they are filtered by the name of
        // Comments.ContentType.Video and grouped per ArticleId.
        var commentVideo = LinqHelper.Context.Comments.Where(cust => cust.ContentType == Enum.GetName(typeof(Comments.ContentType), Comments.ContentType.Video)).GroupBy(cust =>  cust.ArticleId);
        var i = from grp in commentVideo
                select new { ArticleId = grp.Key, Count = grp.Count() };
        // Each video's comment count orders the list; because of the join, videos with no comments
        // are absent.
        var result = (from rating in i.OrderByDescending(x => x.Count)
                      join video in LinqHelper.Context.VideoGalleries on rating.ArticleId equals video.Id
                      select video).Where(item => item.IsProcessed == true && item.IsProcessError == false);
        if (count > 0) return result.Take(count);
        return result;
    }

    #region user

    public static IQueryable<VideoGallery> GetUserVideos(int memberId)
    {
        // The owner viewing their own list also sees unprocessed and failed videos, whose
        // PreviewImageLink shows the status images. Anyone else, including an anonymous visitor,
        // gets only finished videos. Both branches put the newest ChangeDate first.
        if (Member.CurrentUser != null && Member.CurrentUser.Id.Equals(memberId))
        {
            // Ownership is found through the album's User_ID, so a video with no album never
            // matches.
            return LinqHelper.Context.VideoGalleries.Where(item => item.Album.User_ID == memberId).
                               OrderByDescending(item => item.ChangeDate);
        }
        
        return LinqHelper.Context.VideoGalleries.Where(item => item.Album.User_ID == memberId && 
                                                               item.IsProcessed == true && 
                                                               item.IsProcessError == false).
                                                  OrderByDescending(item => item.ChangeDate);
    }

    #endregion user

    #region company

    public static IQueryable<VideoGallery> GetCompanyVideos(int companyId)
    {
        // Same split as GetUserVideos, keyed on the current company and the album's Company_ID.
        if (Company.CurrentCompany != null && Company.CurrentCompany.Id.Equals(companyId))
        {
            return LinqHelper.Context.VideoGalleries.Where(item => item.Album.Company_ID == companyId).
                            OrderByDescending(item => item.ChangeDate);
        }

        return LinqHelper.Context.VideoGalleries.Where(item => item.Album.Company_ID == companyId &&
                                                               item.IsProcessed == true &&
                                                               item.IsProcessError == false).
                                                 OrderByDescending(item => item.ChangeDate);
    }

    #endregion company

    #region VideoOfTheDay

    public static int GetVidoeOfTheDayId()
    {
        // First choice is the most-viewed finished video whose ChangeDate falls within the last
        // day. FirstOrDefault yields 0 when none qualifies, and since identity ids are positive, 0
        // means fall back.
        var result = LinqHelper.Context.VideoGalleries.
                        Where(item => item.IsProcessed == true &&
                                      item.IsProcessError == false && 
                                       item.ChangeDate >= DateTime.Now.AddDays(-1)).OrderByDescending(item => item.ViewCount).
                                       Select(item => item.Id).FirstOrDefault();
        if (result > 0) return result;
        // The fallback takes the five newest finished videos and returns the most viewed of them.
        // For example, if those five have 10, 3, 40, 0 and 7 views, the one with 40 wins. With no
        // finished videos at all, the result stays 0.
        var lastVideos = LinqHelper.Context.VideoGalleries.Where(item => item.IsProcessed == true &&
                                                    item.IsProcessError == false).
                                                   OrderByDescending(item => item.ChangeDate).
                                                   ThenByDescending(item => item.ViewCount).Take(5);
        result = lastVideos.OrderByDescending(item => item.ViewCount).
                            Select(item => item.Id).FirstOrDefault();
        return result;
    }

    #endregion VideoOfTheDay

    #endregion Methods for work videos

    #region Properties

    /// <summary>
    /// File Path
    /// </summary>
    public string ServerVideoFilePath { get { return Path.Combine(Album.ServerPath, Videofile); } }

    /// <summary>
    /// Image link
    /// </summary>
    public string PreviewImageLink
    {
        get
        {
            // Checks run in a fixed order: a processing error wins over everything, then an
            // explicit IsProcessed false. A NULL IsProcessed passes both tests and goes on to the
            // thumbnail choice.
            if (IsProcessError == true)
            {
                return "/images/video_error_mini.png";
            }
            if (IsProcessed == false)
            {
                return "/images/video_process_mini.png";
            }
            if (IsYoutube == true)
            {
                // YouTube clips use the small thumbnail that img.youtube.com serves for
                // YoutubeCode.
                return string.Format(CultureInfo.InvariantCulture, "http://img.youtube.com/vi/{0}/2.jpg", YoutubeCode);
            }
            // Other videos point into their album's folder under Config.userVideoAlbums. For
            // example, Album_ID 12 and Preview "a.jpg" give that prefix followed directly by
            // "12/a.jpg", with no separator added after the prefix.
            return string.Format(CultureInfo.InvariantCulture,
                                          "{0}{1}/{2}", Config.userVideoAlbums, Album_ID, Preview);
        }
    }

    /// <summary>
    /// Video link
    /// </summary>
    public string PreviewVideoLink
    {
        get
        {
            if (IsProcessError == true)
            {
                return "/images/video_error_big.png";
            }
            if (IsProcessed == false)
            {
                return "/images/video_process_big.png";
            }
            if (IsYoutube == true)
            {
                // The larger view uses the 0.jpg YouTube thumbnail instead of the 2.jpg used by
                // PreviewImageLink.
                return string.Format(CultureInfo.InvariantCulture, "http://img.youtube.com/vi/{0}/0.jpg", YoutubeCode);
            }
            // PreviewPlayerImage is preferred, with Preview used when it is null or empty.
            return string.Format(CultureInfo.InvariantCulture,
                                       "{0}{1}/{2}", Config.userVideoAlbums, Album_ID, string.IsNullOrEmpty(PreviewPlayerImage) ? Preview : PreviewPlayerImage);
        }
    }

    /// <summary>
    /// Link on player youtube or local
    /// </summary>
    public string FileLink
    {
        get
        {
            // Failed or still-unprocessed videos have no playable file, so an empty string is
            // returned.
            if (IsProcessError == true || IsProcessed == false)
            {
                return string.Empty;
            }
            // A NULL IsYoutube counts as a file video here. YouTube clips fall through to an empty
            // string, since they have no local file.
            if (IsYoutube != true)
            {
                return string.Format(CultureInfo.InvariantCulture,
                                       "{0}{1}/{2}", Config.userVideoAlbums, Album_ID, Videofile);
            }
            return string.Empty;
        }
    }

    #endregion Properties

    #region Static methods

    /// <summary>
    /// Get entity By Id
    /// </summary>
    /// <param name="videoId">Entity id</param>
    /// <returns>Video entity</returns>
    public static VideoGallery GetById(int videoId)
    {
        // The ForFrontEnd filter is applied before the id is matched; SingleOrDefault gives null
        // when the id is absent or filtered out.
        return LinqHelper.Context.VideoGalleries.ForFrontEnd().
                          Where(item => item.Id == videoId).
                          SingleOrDefault();
    }

    #endregion Static methods

    #region Extensions methods

    public string CommentsCountTitle
    {
        get
        {
            // Queries the comment count on every read. The count selects the word through
            // Misc.PluralForm, which is given the three Russian noun forms.
            int count = Comments.GetCountByContentTypeAndArticleId(Comments.ContentType.Video, Id);
            return string.Format(CultureInfo.CurrentCulture, "{0} {1}", count, Misc.PluralForm(count, "комментарий", "комментария", "комментариев"));
        }
    }

    /// <summary>
    /// Increase view count
    /// </summary>
    public void UpdateView()
    {
        // Increments in memory and saves straight away; a NULL count (a new video) starts from 0.
        // Concurrent viewers read and write the same value independently.
        this.ViewCount = this.ViewCount.GetValueOrDefault() + 1;
        LinqHelper.Context.SubmitChanges();
    }

    /// <summary>
    /// Get latest video
    /// </summary>
    public static List<VideoGallery> GetLatestVideo(int count)
    {
        // A count of 0 returns every finished video, because GetTopTheLastVideos limits the list
        // only for positive counts.
        return GetTopTheLastVideos(count).ToList();
    }

    /// <summary>
    /// Get latest video
    /// </summary>
    public static List<VideoGallery> GetLatesVideoByUserId(int user_id, int count)
    {
        // Unlike GetLatestVideo, Take is always applied here, so a count of 0 returns an empty
        // list; rows are matched by the album's User_ID, newest first.
        return LinqHelper.Context.VideoGalleries
            .ForFrontEnd().Where(vg => vg.Album.User_ID == user_id)
            .OrderByDescending(vg => vg.ChangeDate).Take(count).ToList();
    }

    /// <summary>
    /// Get latest video
    /// </summary>
    public static List<VideoGallery> GetLatesVideoByCompanyId(int company_id, int count)
    {
        // Company counterpart of GetLatesVideoByUserId, matching the album's Company_ID; a count
        // of 0 likewise gives an empty list.
        return LinqHelper.Context.VideoGalleries
            .ForFrontEnd().Where(vg => vg.Album.Company_ID == company_id)
            .OrderByDescending(vg => vg.ChangeDate).Take(count).ToList();
    }

    public static int GetVideosCountByAlbumId(int album_id)
    {
        // Counts the rows of one album that pass ForFrontEnd; an album id with no rows gives 0.
        return LinqHelper.Context.VideoGalleries.ForFrontEnd().Where(vg => vg.Album_ID == album_id).Count();
    }

    //Get element by article id.
    public static VideoGallery GetVideoGalleryByArticleId(int articleId)
    {
        // No ForFrontEnd filter is applied, so any row with this id is returned; SingleOrDefault
        // gives null when there is none.
        return LinqHelper.Context.VideoGalleries.SingleOrDefault(q => (q.Id == articleId));
    }

    #endregion Extensions methods

    #region Delete objects

    public void DeleteVideoFile()
    {
        // Only a saved video (Id > 0) whose processing failed is deleted; for any other video the
        // method does nothing.
        if (IsProcessError != null && (bool)IsProcessError && Id > 0)
        {
            // This video's tag links (not the Tag rows, which other photos and videos share) are
            // deleted before the video itself, all in one SubmitChanges.
            if (this.Tags.Count > 0)
                LinqHelper.Context.VideoGalleryToTags.DeleteAllOnSubmit(this.VideoGalleryToTags.ToList());
            LinqHelper.Context.VideoGalleries.DeleteOnSubmit(this);
            LinqHelper.Context.SubmitChanges();
        }
    }

    #endregion Delete objects

    #region Tags
    /// <summary>
    /// Built on first read and reused for the lifetime of this object.
    /// </summary>
    private ListSelector<VideoGalleryToTag, Tag> _Tags = null;
    public ListSelector<VideoGalleryToTag, Tag> Tags
    {
        get
        {
            // The selector projects each link row to its Tag and takes two callbacks, the first
            // run when a tag is added and the second when one is removed.
            if (_Tags == null)
                _Tags = VideoGalleryToTags.GetNewBindingList().AsListSelector<VideoGalleryToTag, Tag>(
                          od => od.Tag,
                          (ods, p) =>
                          {
                              // Adding is idempotent: a tag already linked by Tag_ID is ignored.
                              // Otherwise Modified is stamped and a new link row carrying this
                              // video's Id is added.
                              var records = from od in ods where od.Tag_ID == p.Id select od;
                              if (records.Count() == 0)
                              {
                                  this.Modified = DateTime.Now;
                                  ods.Add(new VideoGalleryToTag() { VideoGallery_ID = this.Id, Tag = p });
                              }
                          },
                          (ods, p) =>
                          {
                              // Removing an unlinked tag does nothing. Otherwise the link is
                              // queued for deletion on the context, SaveRemovingInstruction is
                              // called on it, and it leaves the list. Single throws if two links
                              // carry the same Tag_ID.
                              var records = from od in ods where od.Tag_ID == p.Id select od;
                              if (records.Count() > 0)
                              {
                                  this.Modified = DateTime.Now;
                                  VideoGalleryToTag d = records.Single();
                                  LinqHelper.Context.VideoGalleryToTags.DeleteOnSubmit(d);
                                  d.SaveRemovingInstruction();
                                  ods.Remove(d);
                              }
                          });
            return _Tags;
        }
    }

    public string[] TagsIDs
    {
        get
        {
            // Each tag Id becomes a string through ToString, in the selector's order.
            return (from n in this.Tags select n.Id.ToString()).ToArray();
        }
    }

    public string TagsString
    {
        // Joins the ids with commas: tags 3 and 7 give "3,7", and no tags give an empty string.
        get { return String.Join(",", this.TagsIDs.ToArray()); }
    }

    #endregion Tags

    #region Partial Methods

    private void OnLoaded()
    {
    }

    private void OnCreated()
    {
        // Defaults for a new entity: visible, not archived, with the status taken from
        // Common.Consts.WephSiteStatusId.
        _Visible = true;
        _Archive = false;
        _StatusTypeId = Common.Consts.WephSiteStatusId;
        // The status entity is loaded from the shared context and assigned without raising change
        // events; Single throws if no StatusType row has that id, so construction then fails.
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => (n.Id == _StatusTypeId));
    }

    #endregion Partial Methods


    #region Aliases
    /// <summary>
    /// Exposes Id as a decimal to match the column's Decimal(18,0) type; setting it casts to int,
    /// which drops any fraction and throws on overflow.
    /// </summary>
    [System.Data.Linq.Mapping.Column(Name = "CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID { get { return this.Id; } set { this.Id = (int)value; } }

    [System.Data.Linq.Mapping.Column(Name = "MODIFIED")]
    public DateTime MODIFIED { get { return this.Modified; } set { this.Modified = value; } }

    [System.Data.Linq.Mapping.Column(Name = "CREATED")]
    public DateTime CREATED { get { return this.Created; } set { this.Created = value; } }

    /// <summary>
    /// Reads as 1 or 0; on set only exactly 1 means true, so 2 or -1 become false.
    /// </summary>
    [System.Data.Linq.Mapping.Column(Name = "ARCHIVE")]
    public decimal ARCHIVE { get { return this.Archive ? 1 : 0; } set { this.Archive = value == 1 ? true : false; } }

    /// <summary>
    /// Same conversion as ARCHIVE, applied to Visible.
    /// </summary>
    [System.Data.Linq.Mapping.Column(Name = "VISIBLE")]
    public decimal VISIBLE { get { return this.Visible ? 1 : 0; } set { this.Visible = value == 1 ? true : false; } }

    /// <summary>
    /// One instance is shared by every SendPropertyChanging call across all VideoGallery objects.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    #endregion Aliases

    #region Методы для работы с текстовыми полями-файлами

    /// <summary>
    /// Holds the URL built by PreviewUrl once it has been computed.
    /// </summary>
    private string _PreviewUrl;

    /// <summary>
    /// Holds the directory returned by PreviewUploadPath once it has been fetched.
    /// </summary>
    private string _PreviewUploadPath;

    /// <summary>
    /// Возвращает полный путь к файлу
    /// </summary>
    public string PreviewUrl
    {
        get
        {
            // An empty Preview gives an empty string and nothing is cached, so a later Preview
            // value is still picked up.
            if (string.IsNullOrEmpty(Preview))
                return string.Empty;

            if (_PreviewUrl == null)
                _PreviewUrl = string.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1347), Preview);
            return _PreviewUrl;
        }
    }

    /// <summary>
    /// Возвращает серверный путь для загрузки файла
    /// </summary>
    public string PreviewUploadPath
    {
        get
        {
            if (_PreviewUploadPath == null)
                _PreviewUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1347);
            return _PreviewUploadPath;
        }
    }
    #endregion
}
