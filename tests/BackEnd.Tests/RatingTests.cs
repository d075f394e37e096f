/*
 * Checks rating votes and the photo-of-the-day ranking. Vote inserts one rating for a member or a
 * company and requires AddRating to report success; AddPhoto saves a bare photo in an album. The
 * first test checks counts, averages rounded half up, per-member and per-company lookups and an
 * update; the second checks the ranking order and its offset paging over photos in visible albums.
 */
using System;
using System.Linq;
using DataLayer;
using SELBEVAN.Verticals.Infinity.Entities;
using Xunit;

namespace BackEnd.Tests
{
	public class RatingTests : Hosted
	{
		private static void Vote(int contentId, int articleId, int value, Member user = null, Company company = null)
		{
			Assert.True(Rating.AddRating(new Rating { ContentID = contentId, ArticleID = articleId, Value = value, Users_ID = user == null ? (int?)null : user.Id, Companies_ID = company == null ? (int?)null : company.Id }));
		}

		private static PhotoGallery AddPhoto(Album album)
		{
			var photo = new PhotoGallery { Name = "photo", Album_ID = album.Id };
			PhotoGallery.SavePhotoGallery(photo);
			return photo;
		}

		[Fact]
		public void Votes_AreCountedAndAveragedRoundingHalvesUp_OverallPerMemberAndPerCompany()
		{
			Member ivan = AddMember("ivan"), petr = AddMember("petr");
			var firm = new Company { Login = "firm" };
			LinqHelper.Context.Companies.InsertOnSubmit(firm);
			LinqHelper.Context.SubmitChanges();
			const int video = (int)Rating.ContentType.Video;
			Vote(video, 1001, 4, ivan);
			Vote(video, 1001, 5, petr);
			Vote(video, 1002, 2, ivan);
			Vote(video, 1002, 3, company: firm);
			// A vote under another content type with the same article id, which the count of 2 for
			// video 1001 leaves out.
			Vote((int)Rating.ContentType.Company, 1001, 1, ivan);

			WebHost.BeginRequest(null);
			Assert.Equal(2, Rating.GetCountByContentAndArticle(video, 1001));
			Assert.Equal(new[] { 4, 5 }, Rating.GetAllByContentAndArticle(video, 1001).Select(r => r.Value.Value).OrderBy(v => v).ToArray());
			// 1001 averages (4+5)/2 = 4.5 and 1002 (2+3)/2 = 2.5, rounded up to 5 and 3; 1003 has
			// no votes and gives 0.
			Assert.Equal(new[] { 5m, 3m, 0m }, new[] { Rating.GetCurrentRating(video, 1001), Rating.GetCurrentRating(video, 1002), Rating.GetCurrentRating(video, 1003) });
			// A member with no vote on the item, or the unknown id -1, gets 0.
			Assert.Equal(new[] { 4m, 0m, 0m }, new[] { Rating.GetCurrentUserRating(video, 1001, ivan.Id), Rating.GetCurrentUserRating(video, 1002, petr.Id), Rating.GetCurrentUserRating(video, 1001, -1) });
			Assert.Equal(new[] { 3m, 0m }, new[] { Rating.GetCurrentCompanyRating(video, 1002, firm.Id), Rating.GetCurrentCompanyRating(video, 1002, -1) });
			Assert.Equal(new[] { true, false, true, false }, new[] { Rating.GetHasUserVotedFor(video, 1001, petr.Id), Rating.GetHasUserVotedFor(video, 1002, petr.Id),
				Rating.GetHasCompanyVotedFor(video, 1002, firm.Id), Rating.GetHasCompanyVotedFor(video, 1001, firm.Id) });

			Rating mine = Rating.GetAllByContentAndArticle(video, 1001).Single(r => r.Users_ID == ivan.Id);
			mine.Value = 2;
			Assert.True(Rating.UpdateRating(mine));
			WebHost.BeginRequest(null);
			// With ivan's 4 changed to 2 the average is (2+5)/2 = 3.5, rounded up to 4.
			Assert.Equal(4m, Rating.GetCurrentRating(video, 1001));
		}

		[Fact]
		public void PhotoOfTheDay_IsTheBestAverageOfTheDay_ThenTheMostViewed_ThenTheNewestInVisibleAlbums()
		{
			// With no photos yet the day's photo id is -1 and the top list is null, not empty.
			Assert.Equal(-1, Rating.GetPhotoOfTheDayId());
			Assert.Null(Rating.GetTopPhotosOfTheDayIds(0, 3));
			Album shown = new Album { Name = "Открытый", IsPhotoAlbum = true, IsVisible = true }, hidden = new Album { Name = "Закрытый", IsPhotoAlbum = true, IsVisible = false };
			LinqHelper.Context.Albums.InsertAllOnSubmit(new[] { shown, hidden });
			LinqHelper.Context.SubmitChanges();
			PhotoGallery many = AddPhoto(shown), best = AddPhoto(shown), viewed = AddPhoto(shown), once = AddPhoto(shown), plain = AddPhoto(shown);
			AddPhoto(hidden);
			// many averages 14/3, about 4.67, below best's single 5; plain's only vote is under
			// 327 and does not count.
			Vote(324, many.Id, 5);
			Vote(324, many.Id, 4);
			Vote(324, many.Id, 5);
			Vote(324, best.Id, 5);
			Vote(327, plain.Id, 5);
			// viewed gets two photo views and once one; plain's only view, below, is a video view.
			for (int user = 1; user <= 3; user++)
				ViewCount.StoreUserView(user, ViewCount.ViewableContentType.Photo, user < 3 ? viewed.Id : once.Id);
			ViewCount.StoreUserView(4, ViewCount.ViewableContentType.Photo, best.Id);
			ViewCount.StoreUserView(5, ViewCount.ViewableContentType.Video, plain.Id);

			WebHost.BeginRequest(null);
			Assert.Equal(best.Id, Rating.GetPhotoOfTheDayId());
			// Rated photos by average first, then viewed photos by view count, then plain; the
			// photo in the hidden album is left out.
			Assert.Equal(new[] { best.Id, many.Id, viewed.Id, once.Id, plain.Id }, Rating.GetTopPhotosOfTheDayIds(0, 5));
			// Offset 1, count 2: best is skipped.
			Assert.Equal(new[] { many.Id, viewed.Id }, Rating.GetTopPhotosOfTheDayIds(1, 2));
		}
	}
}
