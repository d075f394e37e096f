using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using DataLayer.FullTextSearch;

namespace WebSiteSearch
{
    /// <summary>
    /// Search photos
    /// </summary>
    public class PhotoSearch : Search<PhotoGallery>
    {
        private const string CONTENT_NAME = "content_324";
        /// <summary>
        /// Creates new instance of Search
        /// </summary>
        public PhotoSearch()
            : base(new TaggedContentFullTextSearch(CONTENT_NAME))
        {
        }

        /// <summary>
        /// Do the search
        /// </summary>
        /// <param name="input"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns></returns>
        public override List<PhotoGallery> DoSearch(string input, int startRowIndex, int maximumRows)
        {
            // Null input and empty input both give null rather than an empty list.
            if (string.IsNullOrEmpty(input)) return null;

            FTSearch.Input = input;

            List<int> res = FTSearch.DoSearch(startRowIndex, maximumRows);

            // The result order is not the relevance order of res.
            return LinqHelper.Context.PhotoGalleries.Where(x => res.Contains(x.Id)).ToList();
        }

    }

    /// <summary>
    /// Search photos by tags only
    /// </summary>
    public class PhotoSearchTagOnly : Search<PhotoGallery>
    {
        private const string CONTENT_NAME = "content_324";
        /// <summary>
        /// Creates new instance of Search
        /// </summary>
        public PhotoSearchTagOnly()
            : base(new TagggedOnlyContentFullTextSearch(CONTENT_NAME))
        {
        }

        /// <summary>
        /// Do the search
        /// </summary>
        /// <param name="input"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns></returns>
        public override List<PhotoGallery> DoSearch(string input, int startRowIndex, int maximumRows)
        {
            if (string.IsNullOrEmpty(input)) return null;

            FTSearch.Input = input;

            List<int> res = FTSearch.DoSearch(startRowIndex, maximumRows);

            // Same paging and ordering rules as PhotoSearch.
            return LinqHelper.Context.PhotoGalleries.Where(x => res.Contains(x.Id)).ToList();
        }

    }
}
