/*
 * Tests that ViewCount blocks a repeat view by the same user or address on the same content, and
 * that an address with no stored row is allowed. It also checks that the count includes a hidden
 * row while the listing drops it.
 */
using System;
using System.Linq;
using DataLayer;
using Xunit;

namespace BackEnd.Tests
{
	public class ViewCountTests : Hosted
	{
		[Fact]
		public void Views_AreStoredOncePerUserOrAddress_CountedInFull_AndListedForTheFrontEnd()
		{
			const ViewCount.ViewableContentType video = ViewCount.ViewableContentType.Video;
			Assert.True(ViewCount.AllowStoreUserView(7, video, 100));
			ViewCount.StoreUserView(7, video, 100);
			ViewCount.StoreUserView(8, video, 100);
			ViewCount.StoreUserView(7, ViewCount.ViewableContentType.News, 100);
			// Inserted directly with Visible false, so this address row should still block its
			// address and be counted, but not be listed.
			LinqHelper.Context.ViewsCount.InsertOnSubmit(new ViewCount { IP = "10.0.0.1", ContentType = "Video", ArticleId = 100, Visible = false });
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			Assert.Equal(new[] { false, true, false, true }, new[] { ViewCount.AllowStoreUserView(7, video, 100), ViewCount.AllowStoreUserView(7, video, 101),
				ViewCount.AllowStoreUserView("10.0.0.1", video, 100), ViewCount.AllowStoreUserView("10.0.0.2", video, 100) });
			// Three means users 7 and 8 plus the hidden address row; the News view for article 100
			// is not counted.
			Assert.Equal(3, ViewCount.GetCount(video, 100));
			// Sorted before comparing, so the test does not rely on the listing's order.
			Assert.Equal(new int?[] { 7, 8 }, ViewCount.GetAllByContentAndArticle(video, 100).Select(v => v.UserId).OrderBy(id => id).ToArray());
			Assert.Equal("News", ViewCount.GetAllByContentAndArticle(ViewCount.ViewableContentType.News, 100).Single().ContentType);
		}
	}
}
