/*
 * Checks the full-text search classes against inserted content. Add inserts and submits one row of
 * any mapped type; AssertFinds runs a search at offset 0 for up to ten items and compares the
 * found ids, in any order, and the count with the expected ids. The tests cover a word matched in
 * another inflected form for each content type, photo and video searches over text and tags,
 * ranked paging of ContentSearch, a restriction to given ids, and empty input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using DataLayer.FullTextSearch;
using Quantumart.QPublishing.OnClient;
using WebSiteSearch;
using Xunit;

namespace BackEnd.Tests
{
	public class SearchTests : Hosted
	{
		private static T Add<T>(T item) where T : class
		{
			LinqHelper.Context.GetTable<T>().InsertOnSubmit(item);
			LinqHelper.Context.SubmitChanges();
			return item;
		}

		/// <summary>Finds the one item by an inflected form of a word of its text, lists it and counts it.</summary>
		private static void AssertFinds<T>(Search<T> search, string input, Func<T, int> id, params int[] expected)
		{
			// Both sides are sorted, so the order of results is not checked here.
			Assert.Equal(expected.OrderBy(i => i), search.DoSearch(input, 0, 10).Select(id).OrderBy(i => i));
			Assert.Equal(expected.Length, search.GetCount(input));
		}

		[Fact]
		public void ContentSearches_FindItemsByAWordOfTheirText()
		{
			int news = Add(new NewsArticle { Title = "Новости", Text = "Пора менять летние шины" }).Id;
			// A news row without the word, which NewsSearch must not return.
			Add(new NewsArticle { Title = "Другое", Text = "Масло и фильтры" });
			int article = Add(new ArticleAndReview { Title = "Обзор шин", ShortText = "Тест" }).Id;
			int advice = Add(new ExpertsCouncil { Title = "Совет", ShortText = "Как хранить шины" }).Id;
			int action = Add(new Action { Title = "Скидка на шины", DateEnds = DateTime.Now.AddDays(5) }).Id;
			int pddNews = Add(new PDDNewsArticle { Title = "ПДД", Text = "Штраф за лысые шины" }).Id;
			int company = Add(new Company { Title = "Шинный центр", Address = "Минск, ул. Шинная 1" }).Id;
			int album = Add(new Album { Name = "Мои шины" }).Id;

			WebHost.BeginRequest(null);
			// шинами is another form of шины and шин in the texts; each search must find only its
			// own content's item.
			AssertFinds(new NewsSearch(), "шинами", x => x.Id, news);
			AssertFinds(new ArticleAndReviewSearch(), "шинами", x => x.Id, article);
			AssertFinds(new ExpertsCouncilSearch(), "шинами", x => x.Id, advice);
			AssertFinds(new ActionSearch(), "шинами", x => x.Id, action);
			AssertFinds(new PDDNewsSearch(), "шинами", x => x.Id, pddNews);
			// The company is found by шинная, a form of the words in its title and address.
			AssertFinds(new CompanySearch(), "шинная", x => x.Id, company);
			AssertFinds(new PhotoAlbumSearch(), "шинами", x => x.Id, album);
		}

		[Fact]
		public void PhotoAndVideoSearches_FindByTextAndTags_TagOnlyByTags_VideosOnlyProcessed()
		{
			var photoByText = Add(new PhotoGallery { Name = "Закат", Description = "Дорога через горы" });
			var photoByTag = Add(new PhotoGallery { Name = "Снимок" });
			photoByTag.Tags.Add(Tags.AddComaSeparatedTagsByContentType("Photo", "горы, зима"));
			var videoByText = Add(new VideoGallery { Title = "Горный серпантин", IsProcessed = true });
			var videoByTag = Add(new VideoGallery { Title = "Ролик", IsProcessed = true });
			// An unprocessed video with both the word and the tag, which neither video search
			// returns.
			var unprocessed = Add(new VideoGallery { Title = "Горный перевал", IsProcessed = false });
			videoByTag.Tags.Add(Tags.AddComaSeparatedTagsByContentType("Video", "горный"));
			unprocessed.Tags.Add(Tags.AddComaSeparatedTagsByContentType("Video", "горный"));
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			AssertFinds(new PhotoSearch(), "горах", x => x.Id, photoByText.Id, photoByTag.Id);
			// The tag-only search skips photoByText, whose word appears only in its description.
			AssertFinds(new PhotoSearchTagOnly(), "горах", x => x.Id, photoByTag.Id);
			AssertFinds(new VideoSearch(), "горные", x => x.Id, videoByText.Id, videoByTag.Id);
			AssertFinds(new VideoSearchTagOnly(), "горные", x => x.Id, videoByTag.Id);
		}

		[Fact]
		public void Search_PagesByRank_RestrictsToArticlesID_TakesEachNewInput_IgnoresEmptyInput()
		{
			int both = Add(new NewsArticle { Title = "Ремонт двигателя", Text = "Капитальный ремонт" }).Id;
			int repair = Add(new NewsArticle { Title = "Ремонтная зона" }).Id;
			int engine = Add(new NewsArticle { Title = "Двигатели", Text = "Новые двигатели" }).Id;

			WebHost.BeginRequest(null);
			// Input has spaces around and between the words; the row holding both words is ranked
			// first.
			var search = new ContentSearch("content_304") { Input = "  ремонт   двигателей " };
			// Offset 0, size 2 gives both and engine; offset 2 gives the remaining repair, and
			// Count is all three.
			Assert.Equal(new[] { both, engine }, search.DoSearch(0, 2));
			Assert.Equal(new[] { repair }, search.DoSearch(2, 2));
			Assert.Equal(3, search.Count);

			// ArticlesID limits results to the listed ids, so both is never returned though it
			// matches.
			var news = new NewsSearch { ArticlesID = new List<int> { repair, engine } };
			Assert.Equal(new[] { engine }, news.DoSearch("двигатель", 0, 10).Select(x => x.Id));
			Assert.Equal(1, news.GetCount("двигатель"));
			Assert.Equal(new[] { repair }, news.DoSearch("ремонтная", 0, 10).Select(x => x.Id));
			Assert.Empty(news.DoSearch("кузов", 0, 10));
			// Empty input gives null, not an empty list, and a null input counts 0.
			Assert.Null(news.DoSearch("", 0, 10));
			Assert.Equal(0, news.GetCount(null));
		}
	}
}
