/*
 * Checks the tag helpers against the database. Comma-separated input is turned into tag rows per
 * content type, tags linked to photos and videos are read for the small cloud, and counters are
 * raised and lowered by id or entity. Each test writes through the shared context, then begins a
 * new request before reading back.
 */
using System;
using System.Linq;
using DataLayer;
using Xunit;

namespace BackEnd.Tests
{
	public class TagsTests : Hosted
	{
		private static string[] Names(System.Collections.Generic.IEnumerable<Tag> tags)
		{
			return tags.Select(t => t.Name).ToArray();
		}

		/// <summary>
		/// Reads the stored Count afresh by id, to check what was actually submitted.
		/// </summary>
		private static int? CountOf(Tag tag)
		{
			return LinqHelper.Context.Tags.Single(t => t.Id == tag.Id).Count;
		}

		[Fact]
		public void CommaSeparatedTags_AreCleanedAndAddedOnce_MatchingExistingOnesOfTheTypeIgnoringCase()
		{
			// The input is trimmed, "!" is dropped, the double space inside "мо  ре" becomes one
			// and empty entries are skipped. "лето" repeats "Лето" ignoring case, so only two tags
			// come back, keeping the first spelling.
			var summer = Tags.AddComaSeparatedTagsByContentType("Photos", "  Лето!,  лето , мо  ре,,");
			Assert.Equal(new[] { "Лето", "мо ре" }, Names(summer));

			WebHost.BeginRequest(null);
			// Upper-case "ЛЕТО" matches the stored "Лето" and reuses its row with the same Id. The
			// hyphen and digit in "дача-2" are kept.
			var again = Tags.AddComaSeparatedTagsByContentType("Photos", "ЛЕТО, дача-2, лето");
			Assert.Equal(new[] { "Лето", "дача-2" }, Names(again));
			Assert.Equal(summer[0].Id, again[0].Id);
			// The same name under another content type is a separate tag.
			Assert.NotEqual(summer[0].Id, Tags.AddComaSeparatedTagsByContentType("Videos", "лето").Single().Id);
			Assert.Empty(Tags.AddComaSeparatedTagsByContentType("Photos", ""));
			// IsExists trims its input and looks only within the given type.
			Assert.True(Tags.IsExists("Photos", " дача-2 "));
			Assert.False(Tags.IsExists("Videos", "мо ре"));
		}

		[Fact]
		public void SmallCloud_ListsTheTagsInUse_ByName_TheTopOnesByCount_WithAMinimumLeavingOutZeros()
		{
			var album = new Album { Name = "Фото", IsPhotoAlbum = true, IsVisible = true };
			LinqHelper.Context.Albums.InsertOnSubmit(album);
			LinqHelper.Context.SubmitChanges();
			var photo = new PhotoGallery { Name = "p", Album_ID = album.Id };
			PhotoGallery.SavePhotoGallery(photo);
			var member = new Member { Login = "ivan", Email = "ivan@example.com", Password = "secret", City_ID = 1, ActivationKey = "key" };
			LinqHelper.Context.Members.InsertOnSubmit(member);
			LinqHelper.Context.SubmitChanges();
			VideoGallery video = VideoGallery.CreateYouTube(member, "v", null, "abc");
			var tags = Tags.AddComaSeparatedTagsByContentType("Photos", "Яблоко, авто, Зима, ноль, лишний");
			var clip = Tags.AddComaSeparatedTagsByContentType("Videos", "ролик");
			// Index 3, "ноль", keeps its initial count. "лишний" gets 9 but is not linked to the
			// photo, since only the first four tags are added.
			tags[0].Count = 3;
			tags[1].Count = 5;
			tags[2].Count = 1;
			tags[4].Count = 9;
			clip[0].Count = 2;
			photo.Tags.Add(tags.Take(4));
			video.Tags.Add(clip);
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			int min, max;
			// With no limit, every linked Photos tag is listed, sorted by name ignoring case. min
			// is 1 because the zero count of "ноль" is skipped. max is 9, which comes from
			// "лишний" even though it is not listed.
			Assert.Equal(new[] { "авто", "Зима", "ноль", "Яблоко" }, Names(Tags.GetTagsForSmallCloud("Photos", null, out min, out max)));
			Assert.Equal(new[] { 1, 9 }, new[] { min, max });
			// A limit of 2 keeps the two highest counts, авто 5 and Яблоко 3, and lists them by
			// name.
			Assert.Equal(new[] { "авто", "Яблоко" }, Names(Tags.GetTagsForSmallCloud("Photos", 2, out min, out max)));
			Assert.Equal(new[] { "ролик" }, Names(Tags.GetTagsForSmallCloud("Videos", 5, out min, out max)));
			Assert.Equal(new[] { 2, 2 }, new[] { min, max });
			Assert.Empty(Tags.GetTagsForSmallCloud("Other", 5, out min, out max));
		}

		[Fact]
		public void Counters_NeverGoBelowZero_AndAreLeftForTheCallerToSubmit()
		{
			var tags = Tags.AddComaSeparatedTagsByContentType("Photos", "один, два");
			tags[1].Count = 5;
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			// A new tag has count 0, and decrementing it returns 0 instead of going negative.
			Assert.Equal(0, Tags.DecrementTagCountById(tags[0].Id));
			Assert.Equal(4, Tags.DecrementTagCountById(LinqHelper.Context.Tags.Single(t => t.Id == tags[1].Id)));
			// The decrement made on this tag within the request is seen through the id lookup, so
			// 4 becomes 5.
			Assert.Equal(5, Tags.IncrementTagCountById(tags[1].Id));
			Assert.Equal(1, Tags.IncrementTagCountById(tags[0].Id));
			// An unknown id returns 0.
			Assert.Equal(0, Tags.DecrementTagCountById(-1));
			WebHost.BeginRequest(null);
			// None of the changes above were submitted, so after a new request the stored counts
			// are still 0 and 5.
			Assert.Equal(new int?[] { 0, 5 }, new[] { CountOf(tags[0]), CountOf(tags[1]) });
			Tags.DecrementTagCountById(tags[1].Id);
			LinqHelper.Context.SubmitChanges();
			WebHost.BeginRequest(null);
			Assert.Equal(4, CountOf(tags[1]));
		}
	}
}
