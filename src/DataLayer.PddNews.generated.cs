/*
 * Queries PDD news articles that pass the ForFrontEnd filter on LinqHelper.Context.PDDNews. The
 * results come back as the latest, all, title-matched, one page, or by Id. Every ordered result is
 * sorted newest first by DateOfPublish, and each query runs at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Data.Linq;
using System.Linq.Expressions;
using DataLayer;
using Quantumart.QPublishing.OnClient;

public class PddNewsEntity : BaseEntity
{
	public static List<PDDNewsArticle> GetLastNews(int count)
	{
		return LinqHelper.Context.PDDNews.ForFrontEnd().OrderByDescending(n => n.DateOfPublish).Take(count).ToList();
	}

	public static List<PDDNewsArticle> GetNews()
	{
		return LinqHelper.Context.PDDNews.ForFrontEnd().OrderByDescending(n => n.DateOfPublish).ToList();
	}

public static List<PDDNewsArticle> GetNewsTitleSearch(string search_text)
{
// Keeps articles whose Title contains search_text, newest first.
return LinqHelper.Context.PDDNews.ForFrontEnd().Where(ar => ar.Title.Contains(search_text) == true).OrderByDescending(n => n.DateOfPublish).ToList();
}

	public static List<PDDNewsArticle> GetForPageNews(int pageId, int pageSize)
	{
		// pageId counts from 1: Skip(pageId * pageSize - pageSize) with pageId 3 and pageSize 10
		// skips 20 and returns items 21 to 30, and pageId 1 skips nothing.
		return LinqHelper.Context.PDDNews.ForFrontEnd().OrderByDescending(n => n.DateOfPublish).Skip(pageId * pageSize - pageSize).Take(pageSize).ToList();
	}

   public static PDDNewsArticle GetNewsById(long newsId)
	{
		// Returns null when no visible article has newsId and throws if several match.
		return LinqHelper.Context.PDDNews.ForFrontEnd().Where(q => q.Id == newsId).SingleOrDefault();
	}

	public static List<PDDNewsArticle> GetNewsListById(long newsId)
	{
		// Same filter as GetNewsById, but no match yields an empty list instead of null.
		return LinqHelper.Context.PDDNews.ForFrontEnd().Where(q => q.Id == newsId).ToList();
	}
}
