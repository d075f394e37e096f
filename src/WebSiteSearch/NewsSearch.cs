/*
 * Searches news articles through a full-text engine bound to the content name in CONTENT_NAME: one
 * page of matching ids is fetched, then the News rows with those ids are loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using DataLayer.FullTextSearch;
using System.Linq.Expressions;
using System.Data.Linq.SqlClient;

namespace WebSiteSearch
{
    /// <summary>
    /// Search news
    /// </summary>
    public class NewsSearch : Search<NewsArticle>
    {
        private const string CONTENT_NAME = "content_304";
        public NewsSearch()
            : base(new ContentSearch(CONTENT_NAME))
        {
        }


        /// <summary>
        /// Do the search
        /// </summary>
        /// <param name="input"></param>
        /// <param name="startRowIndex"></param>
        /// <param name="maximumRows"></param>
        /// <returns></returns>
        public override List<NewsArticle> DoSearch(string input, int startRowIndex, int maximumRows)
        {
            if (string.IsNullOrEmpty(input)) return null;

            FTSearch.Input = input;

            List<int> res = FTSearch.DoSearch(startRowIndex, maximumRows);

            // Ids with no News row are dropped, and rows come back in database order rather than
            // the order of res.
            return LinqHelper.Context.News.Where(x => res.Contains(x.Id)).ToList();

        }

    }
}
