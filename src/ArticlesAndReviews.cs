/*
 * Reads published articles and reviews for the front end through
 * LinqHelper.Context.ArticlesAndReviews.ForFrontEnd(). The list methods sort newest first by
 * DateOfPublish, and every method runs its query at once through ToList or SingleOrDefault.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class ArticlesAndReviews
{
    /// <summary>
    /// Gets the last articles and reviews.
    /// </summary>
    /// <returns>collection of the last articles and reviews</returns>
	public static List<ArticleAndReview> GetLastArticlesAndReviews(int count)
    {
        // Take after the descending sort keeps the newest count items, so count 5 returns the five
        // latest and count 0 an empty list.
        return LinqHelper.Context.ArticlesAndReviews.ForFrontEnd().OrderByDescending(ar => ar.DateOfPublish).Take(count).ToList();
	}
    
	public static List<ArticleAndReview> GetArticlesAndReviews()
    {
        return LinqHelper.Context.ArticlesAndReviews.ForFrontEnd().OrderByDescending(ar => ar.DateOfPublish).ToList();
    }

public static List<ArticleAndReview> GetArticlesAndReviewsByTitleSearch(string search_text)
{
// Keeps items whose Title contains search_text, then sorts them newest first.
return LinqHelper.Context.ArticlesAndReviews.ForFrontEnd().Where(ar =>ar.Title.Contains(search_text)==true).OrderByDescending(ar => ar.DateOfPublish).ToList();
}


    static public ArticleAndReview GetById(Int64 Id) 
	{
		// SingleOrDefault returns null when no visible item has this Id and throws if more than
		// one matches.
		return LinqHelper.Context.ArticlesAndReviews.ForFrontEnd().Where(q => q.Id == Id).SingleOrDefault();
	}
}
