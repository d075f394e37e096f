/*
 * Tests how page blocks, site blocks and banners are looked up by their cache-key strings. A page
 * is found by a "page:" key holding its URL. Blocks are found by a "blocks:" key holding a page id
 * and a position id. Banners are found by a "banners:" key holding block ids. Malformed keys give
 * null or an empty result.
 */
using System.Linq;
using DataLayer;
using Quantumart.ZALTANIX.DataLayer;
using SELBEVAN.Mediaplatform.DataLayer;
using Xunit;

namespace BackEnd.Tests
{
	public class BlocksTests : Hosted
	{
		private static T Add<T>(T entity) where T : class
		{
			LinqHelper.Context.GetTable<T>().InsertOnSubmit(entity);
			LinqHelper.Context.SubmitChanges();
			return entity;
		}

		private static SiteBlock AddBlock(SiteBlocksPosition position, int order, SiteBlockPage page, SiteBlockPage excludedOn = null)
		{
			var block = Add(new SiteBlock { Position_ID = position.Id, Order = order });
			if (page != null)
				block.Pages.Add(page);
			if (excludedOn != null)
				block.ExcludePages.Add(excludedOn);
			LinqHelper.Context.SubmitChanges();
			return block;
		}

		[Fact]
		public void PageBlocksAndBanners_AreFoundByTheirCacheKeys()
		{
			SiteBlockPage news = Add(new SiteBlockPage { Url = "/news/" }), home = Add(new SiteBlockPage { Url = "/" });
			SiteBlocksPosition right = Add(new SiteBlocksPosition { Title = "Справа", Code = "right" }), top = Add(new SiteBlocksPosition { Title = "Сверху", Code = "top" });
			// The block with order 2 is saved before the one with order 1, so the expected result
			// shows sorting by order rather than by insertion.
			SiteBlock second = AddBlock(right, 2, news), first = AddBlock(right, 1, news);
			AddBlock(top, 0, news);
			// This block is linked to the home page but excluded on the news page.
			AddBlock(right, 0, home, news);
			SiteBlockBanner banner = Add(new SiteBlockBanner { Title = "Баннер", Image = "b.png", Flash = "b.swf" });
			Add(new SiteBlockBanner { Title = "Другой" });
			first.Banners.Add(banner);
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			Assert.Equal(news.Id, SiteBlockPage.GetPage("page:/news/").Id);
			Assert.Null(SiteBlockPage.GetPage("page:/none/"));
			Assert.Null(SiteBlockPage.GetPage("page:"));
			// The block in the top position and the home block are left out. The remaining two
			// come in ascending order.
			Assert.Equal(new[] { first.Id, second.Id }, SiteBlock.GetBlocks("blocks:" + news.Id + "," + right.Id).Select(b => b.Id).ToArray());
			Assert.Empty(SiteBlock.GetBlocks("blocks:"));
			// A non-numeric page id gives an empty result rather than throwing.
			Assert.Empty(SiteBlock.GetBlocks("blocks:x," + right.Id));
			SiteBlockBanner found = SiteBlockBanner.GetBanners("banners:" + first.Id + "," + second.Id).Single();
			Assert.Equal("/upload/contents/340/b.png", found.ImageUrl);
			Assert.Equal("/upload/contents/340/b.swf", found.FlashUrl);
			// Only the first block has a banner, and the unlinked banner never appears.
			Assert.Empty(SiteBlockBanner.GetBanners("banners:" + second.Id));
			// A key without the colon gives an empty result.
			Assert.Empty(SiteBlockBanner.GetBanners("banners"));
			Assert.Equal(new[] { news.Id }, SiteBlock.GetBlocks("blocks:" + home.Id + "," + right.Id).Single().ExcludePages.Select(p => p.Id).ToArray());
		}
	}
}
