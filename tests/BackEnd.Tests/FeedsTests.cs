/*
 * Checks four feeds (articles and reviews, expert advice, traffic-rules news, news) for
 * newest-first listing, title search, lookup by id, one-based paging and their IRssArticle
 * members. Seed puts the same four items into every feed once per database. Every test calls it
 * first, so the tests can run in any order. Newest is the order every full list is expected in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using Quantumart.QPublishing.OnClient;
using Xunit;

namespace BackEnd.Tests
{
	public class FeedsTests : Hosted
	{
		/// <summary>
		/// The dated items go from 1 to 3 days old, and the undated item comes last.
		/// </summary>
		private static readonly string[] Newest = { "Шины зимние", "Шины летние", "Масло", "Без даты" };

		/// <summary>
		/// Four items of each feed (once per class): published 1, 2 and 3 days ago, and one with no date and pictures.
		/// </summary>
		private static void Seed()
		{
			// The rows stay in the class's shared database, so a later call finds expert items and
			// returns without seeding again.
			if (LinqHelper.Context.ExpertsCouncils.Any())
				return;
			// days and titles pair by index. The 3-day and 2-day items are inserted in swapped
			// order, so a newest-first result cannot come from insertion order.
			var days = new int?[] { 1, 3, 2, null };
			string[] titles = { "Шины зимние", "Масло", "Шины летние", "Без даты" };
			for (int i = 0; i < 4; i++)
			{
				DateTime? date = days[i].HasValue ? DateTime.Now.AddDays(-days[i].Value) : (DateTime?)null;
				// Only the undated item gets pictures, which lets the RSS test find its picture
				// URLs.
				string picture = date.HasValue ? null : "big.jpg", preview = date.HasValue ? null : "small.jpg";
				LinqHelper.Context.ArticlesAndReviews.InsertOnSubmit(new ArticleAndReview { Title = titles[i], DateOfPublish = date, Picture = picture, PicturePreview = preview, ShortText = "кратко" });
				LinqHelper.Context.ExpertsCouncils.InsertOnSubmit(new ExpertsCouncil { Title = titles[i], DateOfPublish = date, Picture = picture, PicturePreview = preview, ShortText = "кратко" });
				LinqHelper.Context.PDDNews.InsertOnSubmit(new PDDNewsArticle { Title = titles[i], DateOfPublish = date, Picture = picture, PicturePreview = preview, ShortText = "кратко" });
				LinqHelper.Context.News.InsertOnSubmit(new NewsArticle { Title = titles[i], DateOfPublish = date, Picture = picture, PicturePreview = preview, ShortText = "кратко" });
				// Submitting inside the loop stores each round before the next, one row per feed
				// each time.
				LinqHelper.Context.SubmitChanges();
			}
			WebHost.BeginRequest(null);
		}

		private static string[] Titles<T>(IEnumerable<T> items) where T : IRssArticle
		{
			return items.Select(i => i.Title).ToArray();
		}

		[Fact]
		public void Feeds_ListNewestFirst_SearchTitles_AndFindById()
		{
			Seed();
			Assert.Equal(Newest, Titles(ArticlesAndReviews.GetArticlesAndReviews()));
			Assert.Equal(Newest.Take(2), Titles(ArticlesAndReviews.GetLastArticlesAndReviews(2)));
			// Search matches part of the title: "Шины" matches the two tyre items, which stay
			// newest first.
			Assert.Equal(Newest.Take(2), Titles(ArticlesAndReviews.GetArticlesAndReviewsByTitleSearch("Шины")));
			ArticleAndReview article = ArticlesAndReviews.GetArticlesAndReviews()[2];
			Assert.Equal("Масло", ArticlesAndReviews.GetById(article.Id).Title);

			Assert.Equal(Newest, Titles(ExpertsCouncil.GetExpertsCouncils()));
			Assert.Equal(Newest.Take(3), Titles(ExpertsCouncil.GetLastExpertsCouncils(3)));
			Assert.Equal(4, ExpertsCouncil.GetExpertsCouncilsCount());
			// A fragment from the middle of a title matches as well.
			Assert.Equal(new[] { "Масло" }, Titles(ExpertsCouncil.GetExpertsCouncilsByTitleSearch("сло")));
			Assert.Equal("Масло", ExpertsCouncil.GetById(ExpertsCouncil.GetExpertsCouncils()[2].Id).Title);

			Assert.Equal(Newest, Titles(PddNewsEntity.GetNews()));
			Assert.Equal(Newest.Take(1), Titles(PddNewsEntity.GetLastNews(1)));
			Assert.Equal(Newest.Take(2), Titles(PddNewsEntity.GetNewsTitleSearch("Шины")));
			long pddId = PddNewsEntity.GetNews()[2].Id;
			Assert.Equal("Масло", PddNewsEntity.GetNewsById(pddId).Title);
			Assert.Equal(new[] { "Масло" }, Titles(PddNewsEntity.GetNewsListById(pddId)));
			// An unknown id gives an empty list and a null item rather than an exception.
			Assert.Empty(PddNewsEntity.GetNewsListById(-1));
			Assert.Null(PddNewsEntity.GetNewsById(-1));
		}

		[Fact]
		public void Pages_AreOneBased_PageZeroThrowsOnTheNegativeSkip()
		{
			Seed();
			// Pages are one-based: skip = (page − 1) × size. Page 2 of size 2 skips 2 and leaves
			// the last two items.
			Assert.Equal(Newest.Skip(2), Titles(ExpertsCouncil.GetForPageItems(2, 2)));
			// Page 2 of size 3 skips 3 and leaves only the undated item.
			Assert.Equal(Newest.Skip(3), Titles(PddNewsEntity.GetForPageNews(2, 3)));
			// Page 2 of size 3 starts at index 3, which exists. Page 3 of size 2 starts at index
			// 4, past the four items.
			Assert.True(ExpertsCouncil.IsExistsOnPage(2, 3));
			Assert.False(ExpertsCouncil.IsExistsOnPage(3, 2));
			// Page 0 gives a skip of −size, which throws ArgumentOutOfRangeException in every
			// paging method.
			Assert.Throws<ArgumentOutOfRangeException>(() => ExpertsCouncil.GetForPageItems(0, 2));
			Assert.Throws<ArgumentOutOfRangeException>(() => PddNewsEntity.GetForPageNews(0, 2));
			Assert.Throws<ArgumentOutOfRangeException>(() => ExpertsCouncil.IsExistsOnPage(0, 2));
		}

		[Fact]
		public void RssMembers_GiveLinksPictureUrls_AndModifiedWhenUndated()
		{
			Seed();
			// The last item of each full list is the undated one. News has no listing method here,
			// so its undated row is read from the table.
			var undated = new IRssArticle[] { ArticlesAndReviews.GetArticlesAndReviews().Last(), ExpertsCouncil.GetExpertsCouncils().Last(),
				PddNewsEntity.GetNews().Last(), LinqHelper.Context.News.Single(n => n.DateOfPublish == null) };
			// Each template keeps a {0} placeholder for the item id.
			Assert.Equal(new[] { "/articles/item/{0}/", "/advices/item/{0}/", "/pddnews/item/{0}/", "/news/item/{0}/" }, undated.Select(a => a.LinkTemplate).ToArray());
			Assert.Equal(new[] { "Статьи и Обзоры", "Советы экспертов", "Новости ПДД", "Новости" }, undated.Select(a => a.Category).ToArray());
			Assert.Equal(new[] { "/allarticles/", "/alladvices/", "/allpddnews/", "/allnews/" }, undated.Select(a => a.CategoryLink).ToArray());
			Assert.Equal(new[] { ArticleType.ArticleAndReview, ArticleType.ExpertsCouncil, ArticleType.PddNews, ArticleType.News }, undated.Select(a => a.ArticleType).ToArray());
			// Each preview URL is the file name under an upload folder path that differs per feed.
			Assert.Equal(new[] { "/upload/contents/306/small.jpg", "/upload/contents/305/small.jpg", "/upload/contents/346/small.jpg", "/upload/contents/304/small.jpg" },
				undated.Select(a => a.PreviewImage).ToArray());
			Assert.All(undated, a => Assert.Equal("кратко", a.Description));
			// With no publish date, PubDate falls back to Modified.
			Assert.Equal(new[] { ((ArticleAndReview)undated[0]).Modified, ((ExpertsCouncil)undated[1]).Modified, ((PDDNewsArticle)undated[2]).Modified,
				((NewsArticle)undated[3]).Modified }, undated.Select(a => a.PubDate).ToArray());
			Assert.Equal("/upload/contents/306/big.jpg", ((ArticleAndReview)undated[0]).PictureUrl);
			Assert.Equal("/upload/contents/305/big.jpg", ((ExpertsCouncil)undated[1]).PictureUrl);
			Assert.Equal("/upload/contents/346/big.jpg", ((PDDNewsArticle)undated[2]).PictureUrl);
			Assert.Equal("/upload/contents/304/big.jpg", ((NewsArticle)undated[3]).PictureUrl);

			ArticleAndReview dated = ArticlesAndReviews.GetArticlesAndReviews()[0];
			Assert.Equal(dated.DateOfPublish.Value, dated.PubDate);
			// A dated item has PubDate equal to its publish date. With no preview file, its
			// PreviewImage is an empty string, not a bare folder path.
			Assert.Equal("", dated.PreviewImage);
		}
	}
}
