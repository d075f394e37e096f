/*
 * Two video gallery searches that differ only in the full-text engine handed to the base
 * constructor, both over the same content name. Each DoSearch returns null for null or empty
 * input. Otherwise it sets the engine input, takes one page of ids and loads the VideoGallery rows
 * with those ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using DataLayer.FullTextSearch;

namespace WebSiteSearch
{
    /// <summary>
    /// Search videos
    /// </summary>
    public class VideoSearch : Search<VideoGallery>
    {
        private const string CONTENT_NAME = "content_327";
        public VideoSearch()
            : base(new VideoContentFullTextSearch(CONTENT_NAME))
        {
        }


        /// <summary>
        /// Do the search
        /// </summary>
        /// <param name="input"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns></returns>
        public override List<VideoGallery> DoSearch(string input, int startRowIndex, int maximumRows)
        {
            if (string.IsNullOrEmpty(input)) return null;

            FTSearch.Input = input;

            List<int> res = FTSearch.DoSearch(startRowIndex, maximumRows);

            // Ids with no matching row are dropped, and rows come back in database order, not the
            // order of res.
            return LinqHelper.Context.VideoGalleries.Where(x => res.Contains(x.Id)).ToList();
        }

    }

    /// <summary>
    /// Search videos by tags only
    /// </summary>
    public class VideoSearchTagOnly : Search<VideoGallery>
    {
        private const string CONTENT_NAME = "content_327";
        public VideoSearchTagOnly()
            : base(new VideoContentFullTextTagOnlySearch(CONTENT_NAME))
        {
        }


        /// <summary>
        /// Do the search
        /// </summary>
        /// <param name="input"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns></returns>
        public override List<VideoGallery> DoSearch(string input, int startRowIndex, int maximumRows)
        {
            // Same flow as VideoSearch.DoSearch; only the engine set in the constructor differs.
            if (string.IsNullOrEmpty(input)) return null;

            FTSearch.Input = input;

            List<int> res = FTSearch.DoSearch(startRowIndex, maximumRows);

            return LinqHelper.Context.VideoGalleries.Where(x => res.Contains(x.Id)).ToList();
        }

    }
}
