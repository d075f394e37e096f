/*
 * Six full-text search classes, one per content type, each pass a fixed content name to a
 * ContentSearch in the base Search constructor. Their DoSearch methods follow the same steps. They
 * return null for null or empty input, set Input on the base FTSearch object, and fetch the
 * matching Ids for the requested row window. They then load the entities with those Ids from
 * LinqHelper.Context. Input must be set before FTSearch.DoSearch runs, since the search uses
 * whatever input the object holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Data.Linq;
using DataLayer.FullTextSearch;
using Quantumart.QPublishing.OnClient;

namespace WebSiteSearch
{
 public class ActionSearch : Search<Action>
 {
  /// <summary>
  /// Content name whose full-text index this class searches. It is handed to ContentSearch once, in
  /// the constructor.
  /// </summary>
  private const string CONTENT_NAME= "content_307";
  
  public ActionSearch() :
   base(new ContentSearch(CONTENT_NAME))
  {}
  
  public override List<Action> DoSearch(string input, int startRowIndex, int maximumRows)
  {
   // Empty input yields null rather than an empty list, so callers must check for null.
   if (string.IsNullOrEmpty(input))
    return null;

   FTSearch.Input = input;
   // startRowIndex and maximumRows limit the search hits, so paging happens before any entity is
   // loaded.
   var res = FTSearch.DoSearch(startRowIndex,maximumRows);

   // The result holds at most one entity per returned Id, and no orderby is applied, so it does
   // not follow the order of res.
   return (from x in LinqHelper.Context.Actions
    where res.Contains(x.Id) select x).ToList();
  }
 }

}

namespace WebSiteSearch
{


 public class ExpertsCouncilSearch : Search<ExpertsCouncil>
 {
  /// <summary>
  /// Same steps as ActionSearch, over ExpertsCouncils.
  /// </summary>
  private const string CONTENT_NAME= "content_305";
  
  public ExpertsCouncilSearch() :
   base(new ContentSearch(CONTENT_NAME))
  {}
  
  public override List<ExpertsCouncil> DoSearch(string input, int startRowIndex, int maximumRows)
  {
   if (string.IsNullOrEmpty(input))
    return null;

   FTSearch.Input = input;
   var res = FTSearch.DoSearch(startRowIndex,maximumRows);

   return (from x in LinqHelper.Context.ExpertsCouncils
    where res.Contains(x.Id) select x).ToList();
  }
 }

}

namespace WebSiteSearch
{


 public class ArticleAndReviewSearch : Search<ArticleAndReview>
 {
  /// <summary>
  /// Same steps as ActionSearch, over ArticlesAndReviews.
  /// </summary>
  private const string CONTENT_NAME= "content_306";
  
  public ArticleAndReviewSearch() :
   base(new ContentSearch(CONTENT_NAME))
  {}
  
  public override List<ArticleAndReview> DoSearch(string input, int startRowIndex, int maximumRows)
  {
   if (string.IsNullOrEmpty(input))
    return null;

   FTSearch.Input = input;
   var res = FTSearch.DoSearch(startRowIndex,maximumRows);

   return (from x in LinqHelper.Context.ArticlesAndReviews
    where res.Contains(x.Id) select x).ToList();
  }
 }

}

namespace WebSiteSearch
{


 public class PhotoAlbumSearch : Search<Album>
 {
  /// <summary>
  /// Same steps as ActionSearch, over Albums.
  /// </summary>
  private const string CONTENT_NAME= "content_325";
  
  public PhotoAlbumSearch() :
   base(new ContentSearch(CONTENT_NAME))
  {}
  
  public override List<Album> DoSearch(string input, int startRowIndex, int maximumRows)
  {
   if (string.IsNullOrEmpty(input))
    return null;

   FTSearch.Input = input;
   var res = FTSearch.DoSearch(startRowIndex,maximumRows);

   return (from x in LinqHelper.Context.Albums
    where res.Contains(x.Id) select x).ToList();
  }
 }

}

namespace WebSiteSearch
{


 public class PDDNewsSearch : Search<PDDNewsArticle>
 {
  /// <summary>
  /// Same steps as ActionSearch, over PDDNews.
  /// </summary>
  private const string CONTENT_NAME= "content_346";
  
  public PDDNewsSearch() :
   base(new ContentSearch(CONTENT_NAME))
  {}
  
  public override List<PDDNewsArticle> DoSearch(string input, int startRowIndex, int maximumRows)
  {
   if (string.IsNullOrEmpty(input))
    return null;

   FTSearch.Input = input;
   var res = FTSearch.DoSearch(startRowIndex,maximumRows);

   return (from x in LinqHelper.Context.PDDNews
    where res.Contains(x.Id) select x).ToList();
  }
 }

}

namespace WebSiteSearch
{


 public class CompanySearch : Search<Company>
 {
  /// <summary>
  /// Same steps as ActionSearch, over Companies.
  /// </summary>
  private const string CONTENT_NAME= "content_292";
  
  public CompanySearch() :
   base(new ContentSearch(CONTENT_NAME))
  {}
  
  public override List<Company> DoSearch(string input, int startRowIndex, int maximumRows)
  {
   if (string.IsNullOrEmpty(input))
    return null;

   FTSearch.Input = input;
   var res = FTSearch.DoSearch(startRowIndex,maximumRows);

   // Here too, a null result means empty input, while an empty list means no hits in the requested
   // window.
   return (from x in LinqHelper.Context.Companies
    where res.Contains(x.Id) select x).ToList();
  }
 }

}
