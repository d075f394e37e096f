/*
 * Reads, creates and counts tags, each kept per content type, with the type passed as a string and
 * matched against the Tag ContentType column. All methods share LinqHelper.Context. Only
 * AddComaSeparatedTagsByContentType calls SubmitChanges. Counter changes made by the increment and
 * decrement methods therefore stay pending in the context until something submits it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using System.Text.RegularExpressions;
using Quantumart.QPublishing.Database;
using DataLayer;

public class Tags : BaseEntity
{

    #region public static methods for work with tags
    /// <summary>
    /// Получить все теги для малого облака
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    public static List<Tag> GetTagsForSmallCloud(string c_type, int? count, out int c_min, out int c_max)
    {

        // c_min is the smallest positive count of the type, and c_max the largest count of the
        // type. With no matching rows, Min or Max yields null and both become 0.
        c_min = LinqHelper.Context.Tags.Where(t => t.ContentType == c_type && t.Count > 0).Select(t => t.Count).Min().GetValueOrDefault();
        c_max = LinqHelper.Context.Tags.Where(t => t.ContentType == c_type).Select(t => t.Count).Max().GetValueOrDefault();

        // With a limit, the most used tags are taken first and then re-sorted by name. For
        // example, count 3 over counts 9, 5, 2 and 1 keeps the 9, 5 and 2 tags in name order.
        if (count.HasValue)
        {

            // Photo tags are listed only if at least one linked gallery item sits in a photo
            // album.
            if (c_type.Equals(Tags.ContentType.Photos.ToString()))

                return LinqHelper.Context.Tags.Where(t => t.ContentType == c_type &&
                                              LinqHelper.Context.PhotoGalleryToTags.Any(pt => pt.Tag_ID == t.Id && pt.PhotoGallery.Album.IsPhotoAlbum == true)).
                    OrderByDescending(t => t.Count).Take(count.Value).OrderBy(t => t.Name).ForFrontEnd().ToList();

            // Video tags need a linked video that is not flagged as a processing error and whose
            // album is not a photo album.
            if (c_type.Equals(Tags.ContentType.Videos.ToString()))

                return LinqHelper.Context.Tags.Where(t => t.ContentType == c_type &&
                                              LinqHelper.Context.VideoGalleryToTags.Any(pt => pt.Tag_ID == t.Id && pt.VideoGallery.IsProcessError == false && pt.VideoGallery.Album.IsPhotoAlbum == false)).
                    OrderByDescending(t => t.Count).Take(count.Value).OrderBy(t => t.Name).ForFrontEnd().ToList();

        }
        else
        {

            if (c_type.Equals(Tags.ContentType.Photos.ToString()))

                return LinqHelper.Context.Tags.Where(t => t.ContentType == c_type &&
                                              LinqHelper.Context.PhotoGalleryToTags.Any(pt => pt.Tag_ID == t.Id && pt.PhotoGallery.Album.IsPhotoAlbum == true)).
                    OrderBy(t => t.Name).ForFrontEnd().ToList();

            if (c_type.Equals(Tags.ContentType.Videos.ToString()))

                return LinqHelper.Context.Tags.Where(t => t.ContentType == c_type && 
                                              LinqHelper.Context.VideoGalleryToTags.Any(pt => pt.Tag_ID == t.Id && pt.VideoGallery.IsProcessError == false && pt.VideoGallery.Album.IsPhotoAlbum == false)).
                    OrderBy(t => t.Name).ForFrontEnd().ToList();

        }


        // Any other c_type string returns an empty list, though c_min and c_max are still set.
        return new List<Tag>();


    }


    /// <summary>
    /// Добавить через запятую по типу контент, а затем получить модель Tag
    /// </summary>
    /// <param name="c_type">Video||Photo</param>
    /// <param name="tags"></param>
    /// <returns></returns>
    public static List<Tag> AddComaSeparatedTagsByContentType(string c_type, string tags)
    {

        

        List<Tag> new_tags = new List<Tag>();

        if (String.IsNullOrEmpty(c_type) || String.IsNullOrEmpty(tags))
            return new_tags;

        Regex regSpace = new Regex(@"\s{2,}");
        // Whitespace runs are first collapsed to one space, then every character other than word
        // characters, space and hyphen is removed. For example, " Hello, world! ,," gives "Hello"
        // and "world".
        Regex regDigitLetter = new Regex(@"[^\w\d -]");

        List<string> str_arr = tags.Trim().Split(new char[] { ',' })
                                .Where(x => !String.IsNullOrEmpty(x))
                                .Select(x => regDigitLetter.Replace(regSpace.Replace(x.Trim(), " "), ""))
                                .Where(x => !String.IsNullOrEmpty(x))
                                .ToList();




        foreach (string item in str_arr)
        {

            // The name match ignores case. SingleOrDefault throws if two stored tags of this type
            // share the name.
            Tag tag = LinqHelper.Context.Tags.ForFrontEnd().SingleOrDefault(t => t.Name.ToLower() == item.ToLower() && t.ContentType == c_type);

            // A name repeated in the input is inserted only once; the repeat, of a new or of a stored
            // tag, is not added to the result list a second time.
            if (tag == null && new_tags.Count(x => x.Name.ToLower() == item.Trim().ToLower() && x.ContentType == c_type) == 0)
            {
                tag = new Tag();
                tag.Count = 0;
                tag.ContentType = c_type;
                tag.Name = item.Trim();
                // New tags start with count 0 and are only queued; they are written by the
                // SubmitChanges below.
                LinqHelper.Context.Tags.InsertOnSubmit(tag);
            }

            if (tag != null && !new_tags.Contains(tag))
                new_tags.Add(tag);

        }


        // One submit writes every queued tag. The returned list mixes stored tags and the new
        // ones, in input order.
        LinqHelper.Context.SubmitChanges();
        return new_tags;

    }


    /// <summary>
    ///  Есть ли тег
    /// </summary>
    /// <param name="tag">Имя Тега</param>
    /// <returns></returns>
    public static bool IsExists(string c_type, string tag)
    {

        // Only the argument is trimmed. SingleOrDefault throws if more than one tag matches.
        Tag found = LinqHelper.Context.Tags.Where(t => t.Name == tag.Trim() && t.ContentType == c_type).SingleOrDefault();

        if (found == null)
            return false;

        return true;

    }


    /// <summary>
    /// Только от Плеера!!! уменьшить счетчик тегу
    /// </summary>
    /// <param name="tag">Id Тега</param>
    /// <returns></returns>
    public static int DecrementTagCountById(int tag_id)
    {

        Tag tag = LinqHelper.Context.Tags.ForFrontEnd().Where(t => t.Id == tag_id).Select(t => t).SingleOrDefault();

        if (tag != null)
        {
            // The count never drops below zero: 1 becomes 0, and 0 or null stays at or becomes 0.
            if (tag.Count.GetValueOrDefault() > 0)
                tag.Count = tag.Count - 1;
            else
                tag.Count = 0;
        }


        // A missing tag also returns 0, so callers cannot tell it from a count that reached zero.
        return tag == null ? 0 : tag.Count.Value;

    }

    /// <summary>
    /// Только от Плеера!!! уменьшить счетчик тегу
    /// </summary>
    /// <param name="tag">Tag</param>
    /// <returns></returns>
    public static int DecrementTagCountById(Tag tag)
    {

        // Same floor-at-zero rule as the id overload, applied to an entity the caller already
        // holds, with no lookup.
        if (tag != null)
        {
            if (tag.Count.GetValueOrDefault() > 0)
                tag.Count = tag.Count - 1;
            else
                tag.Count = 0;
        }


        return tag == null ? 0 : tag.Count.Value;

    }


    /// <summary>
    /// увеличить счетчик тегу
    /// </summary>
    /// <param name="tag"></param>
    /// <returns></returns>
    public static int IncrementTagCountById(int tag_id)
    {

        // Looks the tag up by id; an unknown id changes nothing and returns 0.
        Tag tag = LinqHelper.Context.Tags.ForFrontEnd().Where(t => t.Id == tag_id).Select(t => t).SingleOrDefault();

        if (tag != null)
            tag.Count = tag.Count + 1;


        return tag == null ? 0 : tag.Count.Value;

    }
    #endregion

    /// <summary>
    /// Enum names are compared through ToString, so the ContentType column is expected to hold
    /// "Videos" or "Photos".
    /// </summary>
    public enum ContentType
    {
        Videos = 0,
        Photos = 1
    }
}
