/*
 * Tests the video gallery. Videos are created for members and companies as uploaded files or
 * YouTube links. They are changed through Edit, as a converter or editor would, and read back in
 * new requests, some begun as a logged-in user. The checks cover the conversion queue, who sees
 * unprocessed videos, and the preview and file links in each state. They also cover deleting
 * failed videos, the listing types with paging and counts, search, the top lists and the video of
 * the day.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataLayer;
using SELBEVAN.Verticals.Infinity.Entities;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>Helpers of the video tests; the lists over all videos have classes (databases) of their own.</summary>
	public abstract class VideoHosted : Hosted
	{
		/// <summary>
		/// Inserts a company whose Title equals its login and submits it, so it has an Id for the
		/// video factories.
		/// </summary>
		protected static Company AddCompany(string login)
		{
			var company = new Company { Login = login, Title = login };
			LinqHelper.Context.Companies.InsertOnSubmit(company);
			LinqHelper.Context.SubmitChanges();
			return company;
		}

		/// <summary>Sets what the converter or an editor would, in a request of its own.</summary>
		protected static void Edit(VideoGallery video, Action<VideoGallery> change)
		{
			// The video is loaded afresh in a new request, changed and submitted at once. The
			// lambda runs right here, before Edit returns.
			WebHost.BeginRequest(null);
			change(VideoGallery.GetVideoGalleryByArticleId(video.Id));
			LinqHelper.Context.SubmitChanges();
		}

		protected static string[] Titles(IEnumerable<VideoGallery> videos)
		{
			return videos.Select(v => v.Title).ToArray();
		}
	}

	public class VideoGalleryTests : VideoHosted
	{
		[Fact]
		public void FileVideos_AreQueuedForConversionOnceNamed_AndShownOnlyToTheirOwnerUntilProcessed()
		{
			Member petr = AddMember("petr");
			Company shop = AddCompany("shop");
			VideoGallery clip = VideoGallery.CreateFile(petr, "Клип", "Описание"), ad = VideoGallery.CreateFile(shop, "Реклама", null);
			VideoGallery.CreateYouTube(petr, "Ютуб", null, "abc");
			// A file video is not queued for conversion until it has a file name. The YouTube
			// video is not queued either, as the single title below shows.
			Assert.Empty(VideoGallery.GetItemsToConvert().Where(v => v.Id == clip.Id));
			clip.UpdateFileName("clip.flv");
			Assert.Equal(new[] { "Клип" }, Titles(VideoGallery.GetItemsToConvert()));

			WebHost.BeginRequest(null);
			// An anonymous request sees only petr's YouTube video, and none of the shop's
			// unprocessed file video.
			Assert.Equal(new[] { "Ютуб" }, Titles(VideoGallery.GetUserVideos(petr.Id)));
			Assert.Empty(VideoGallery.GetCompanyVideos(shop.Id));
			VideoGallery pending = VideoGallery.GetById(clip.Id);
			// Until it is processed, a file video shows the processing image and has an empty
			// FileLink.
			Assert.Equal("/images/video_process_mini.png", pending.PreviewImageLink);
			Assert.Equal("", pending.FileLink);
			// A request begun as the owner also sees the owner's unprocessed videos: petr counts
			// 2, and the shop sees its own.
			WebHost.BeginRequest("petr");
			Assert.Equal(2, VideoGallery.GetItemsCount("user", petr.Id.ToString()));
			WebHost.BeginRequest("shop");
			Assert.Equal(new[] { "Реклама" }, Titles(VideoGallery.GetCompanyVideos(shop.Id)));

			Edit(clip, v => { v.IsProcessed = true; v.IsProcessError = false; v.Preview = "clip.jpg"; });
			Edit(ad, v => { v.IsProcessed = true; v.IsProcessError = true; });
			WebHost.BeginRequest(null);
			Assert.Equal(2, VideoGallery.GetUserVideos(petr.Id).Count());
			VideoGallery done = VideoGallery.GetById(clip.Id), failed = VideoGallery.GetById(ad.Id), youTube = VideoGallery.GetUserVideos(petr.Id).First(v => v.IsYoutube == true);
			string folder = "/Images/VideoAlbums/" + done.Album_ID + "/";
			// Once processed without error, the file links point into the album folder, and the
			// preview image doubles as the video preview.
			Assert.Equal(new[] { folder + "clip.jpg", folder + "clip.jpg", folder + "clip.flv" }, new[] { done.PreviewImageLink, done.PreviewVideoLink, done.FileLink });
			Assert.Equal(Path.Combine(done.Album.ServerPath, "clip.flv"), done.ServerVideoFilePath);
			Assert.Equal("/upload/contents/327/clip.jpg", done.PreviewUrl);
			// A processing error gives the error images and still no file link. A YouTube video's
			// previews are built from its code "abc", and its FileLink is empty.
			Assert.Equal(new[] { "/images/video_error_mini.png", "/images/video_error_big.png", "" }, new[] { failed.PreviewImageLink, failed.PreviewVideoLink, failed.FileLink });
			Assert.Equal(new[] { "http://img.youtube.com/vi/abc/2.jpg", "http://img.youtube.com/vi/abc/0.jpg", "" }, new[] { youTube.PreviewImageLink, youTube.PreviewVideoLink, youTube.FileLink });
		}

		[Fact]
		public void DeletingAFailedVideo_RemovesItAndItsTagLinks_ButNotTheTags()
		{
			Member anna = AddMember("anna");
			VideoGallery ok = VideoGallery.CreateYouTube(anna, "Хорошее", null, "ok"), bad = VideoGallery.CreateFile(anna, "Плохое", null);
			var tags = Tags.AddComaSeparatedTagsByContentType("Videos", "море");
			ok.Tags.Add(tags);
			bad.Tags.Add(tags);
			LinqHelper.Context.SubmitChanges();
			Edit(bad, v => { v.IsProcessed = true; v.IsProcessError = true; });

			WebHost.BeginRequest(null);
			// DeleteVideoFile leaves the YouTube video in place and removes the failed file video.
			VideoGallery.GetById(ok.Id).DeleteVideoFile();
			VideoGallery.GetById(bad.Id).DeleteVideoFile();

			WebHost.BeginRequest(null);
			Assert.NotNull(VideoGallery.GetById(ok.Id));
			Assert.Null(VideoGallery.GetById(bad.Id));
			// The tag itself survives and stays linked to the other video; only the deleted
			// video's link rows go.
			Assert.True(Tags.IsExists("Videos", "море"));
			Assert.Equal("море", VideoGallery.GetById(ok.Id).Tags.Single().Name);
			Assert.Equal(0, LinqHelper.Context.VideoGalleryToTags.Count(l => l.VideoGallery_ID == bad.Id));
		}

		[Fact]
		public void BadIdsAndEmptyTerms_GiveNoItemsAndACountOfZero()
		{
			foreach (string type in new[] { "user", "company", "tag", "search" })
			{
				// User and company get a non-numeric id, while tag and search get an empty term.
				// In each case GetItems returns null rather than an empty list, and the count is
				// 0.
				Assert.Null(VideoGallery.GetItems(type, type == "user" || type == "company" ? "x" : "", 5, 0));
				Assert.Equal(0, VideoGallery.GetItemsCount(type, type == "user" || type == "company" ? "x" : null));
			}
		}
	}

	public class VideoListTests : VideoHosted
	{
		[Fact]
		public void Videos_OfMembersAndCompanies_AreListedLatestOrByViewsRatingOrComments_AndPaged()
		{
			Member ivan = AddMember("ivan");
			Company firm = AddCompany("firm");
			VideoGallery road = VideoGallery.CreateYouTube(ivan, "Дорога", "Описание", "abc");
			VideoGallery city = VideoGallery.CreateYouTube(ivan, "Город", null, "def");
			VideoGallery shop = VideoGallery.CreateYouTube(firm, "Салон", null, "xyz");
			// Two videos of one member go into a single album, whose folder exists on disk.
			Assert.Equal(road.Album_ID, city.Album_ID);
			Assert.True(Directory.Exists(road.Album.ServerPath));
			// The dates are set back so that, newest first, the order is Салон, Город, Дорога.
			Edit(road, v => v.ChangeDate = DateTime.Now.AddHours(-3));
			Edit(city, v => v.ChangeDate = DateTime.Now.AddHours(-2));
			// Views are counted across requests: Город ends with 2, Дорога with 1 and Салон with
			// 0.
			VideoGallery.GetById(city.Id).UpdateView();
			WebHost.BeginRequest(null);
			VideoGallery.GetById(city.Id).UpdateView();
			VideoGallery.GetById(road.Id).UpdateView();
			Rating.AddRating(new Rating { ContentID = 327, ArticleID = road.Id, Value = 3 });
			Rating.AddRating(new Rating { ContentID = 327, ArticleID = road.Id, Value = 3 });
			Rating.AddRating(new Rating { ContentID = 327, ArticleID = shop.Id, Value = 5 });
			LinqHelper.Context.Comments.InsertOnSubmit(new Comment { ContentType = "Video", ArticleId = shop.Id });
			LinqHelper.Context.Comments.InsertOnSubmit(new Comment { ContentType = "Video", ArticleId = shop.Id });
			LinqHelper.Context.Comments.InsertOnSubmit(new Comment { ContentType = "Video", ArticleId = city.Id });
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			Assert.Equal(2, VideoGallery.GetById(city.Id).ViewCount);
			Assert.Equal(new[] { "Салон", "Город", "Дорога" }, Titles(VideoGallery.GetItems(null, null, 5, 0)));
			// By views the order is Город, Дорога, Салон, so a page of 1 after 1 row gives Дорога.
			Assert.Equal(new[] { "Дорога" }, Titles(VideoGallery.GetItems("views", null, 1, 1)));
			Assert.Equal(new[] { "Город", "Дорога" }, Titles(VideoGallery.GetTopMostViewsVideos(2)));
			// the sum of the votes, not their mean: 3 + 3 beats 5
			Assert.Equal(new[] { "Дорога", "Салон" }, Titles(VideoGallery.GetItems("rating", null, 5, 0)));
			// Only videos with comments are listed, most first: Салон has 2 and Город 1, while
			// Дорога has none. Likewise Город, which has no votes, is missing from the rating
			// list.
			Assert.Equal(new[] { "Салон", "Город" }, Titles(VideoGallery.GetItems("comments", null, 5, 0)));
			Assert.Equal(new[] { "Город", "Дорога" }, Titles(VideoGallery.GetItems("user", ivan.Id.ToString(), 5, 0)));
			Assert.Equal(new[] { "Салон" }, Titles(VideoGallery.GetItems("company", firm.Id.ToString(), 5, 0)));
			// Search matches other word forms: "дорогой" and "дороги" both find "Дорога".
			Assert.Equal(new[] { "Дорога" }, Titles(VideoGallery.GetItems("search", "дорогой", 5, 0)));
			Assert.Equal(1, VideoGallery.GetItemsCount("search", "дороги"));
			// latest and views count all three videos, while rating and comments count only those
			// with votes or comments. The firm id passed with those four types does not narrow
			// them.
			Assert.Equal(new[] { 3, 3, 2, 2, 2, 1 }, new[] { "latest", "views", "rating", "comments", "user", "company" }
				.Select(type => VideoGallery.GetItemsCount(type, type == "user" ? ivan.Id.ToString() : firm.Id.ToString())).ToArray());
			Assert.Equal(new[] { "Салон" }, Titles(VideoGallery.GetTopTheLastVideos(1)));
			Assert.Equal(new[] { "Дорога" }, Titles(VideoGallery.GetTopMostRatingVideos(1)));
			Assert.Equal(new[] { "Салон" }, Titles(VideoGallery.GetTopMostCommentsVideos(1)));
			Assert.Equal(new[] { "Салон", "Город" }, Titles(VideoGallery.GetLatestVideo(2)));
			Assert.Equal(new[] { "Город" }, Titles(VideoGallery.GetLatesVideoByUserId(ivan.Id, 1)));
			Assert.Equal(new[] { "Салон" }, Titles(VideoGallery.GetLatesVideoByCompanyId(firm.Id, 5)));
			Assert.Equal(2, VideoGallery.GetVideosCountByAlbumId(road.Album_ID.Value));
			Assert.Equal(road.Album_ID, Album.GetVideoAlbumByUserId(ivan.Id).Id);
			Assert.Equal(shop.Album_ID, Album.GetVideoAlbumByCompanyId(firm.Id).Id);
			// The title uses the Russian plural form for the count: 2 gives комментария, and 0
			// gives комментариев.
			Assert.Equal("2 комментария", VideoGallery.GetById(shop.Id).CommentsCountTitle);
			Assert.Equal("0 комментариев", VideoGallery.GetById(road.Id).CommentsCountTitle);
		}
	}

	public class VideoOfTheDayTests : VideoHosted
	{
		[Fact]
		public void VideoOfTheDay_IsTheMostViewedOfTheLastDay_ElseTheMostViewedOfTheFiveNewest()
		{
			Member olga = AddMember("olga");
			// Six videos. Below, video i is dated 30 − i days ago with i views, except video 0,
			// which gets 100.
			var videos = Enumerable.Range(1, 6).Select(i => VideoGallery.CreateYouTube(olga, "Видео " + i, null, "v" + i)).ToList();
			for (int i = 0; i < 6; i++)
			{
				int views = i == 0 ? 100 : i;
				// Edit calls the lambda before returning, so i and views hold this iteration's
				// values.
				Edit(videos[i], v => { v.ChangeDate = DateTime.Now.AddDays(-30 + i); v.ViewCount = views; });
			}
			WebHost.BeginRequest(null);
			// the oldest is the most viewed, but only the five newest count
			Assert.Equal(videos[5].Id, VideoGallery.GetVidoeOfTheDayId());

			// Moving video 2 to an hour ago makes it the only video of the last day, so it wins
			// with just 2 views.
			Edit(videos[2], v => v.ChangeDate = DateTime.Now.AddHours(-1));
			WebHost.BeginRequest(null);
			Assert.Equal(videos[2].Id, VideoGallery.GetVidoeOfTheDayId());
		}
	}
}
