/*
 * Checks that GetPagedEnitities takes a row offset, not a page number: five brands read at offsets
 * 0, 2 and 4, two at a time, give 2, 2 and 1 rows holding each title once, a repeated read
 * matches, and offset 5 is empty.
 */
using System.Linq;
using DataLayer;
using Xunit;

namespace BackEnd.Tests
{
	public class PagerTests : Hosted
	{
		[Fact]
		public void Pager_SkipsRowsNotPages_AndCoversTheTableOnce()
		{
			foreach (string title in new[] { "Б", "Д", "А", "Г", "В" })
				LinqHelper.Context.CarBrands.InsertOnSubmit(new CarBrand { Title = title });
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			var pages = new[] { 0, 2, 4 }.Select(start => BaseEntity.GetPagedEnitities<CarBrand>(start, 2).Select(c => c.Title).ToList()).ToList();
			Assert.Equal(new[] { 2, 2, 1 }, pages.Select(p => p.Count));
			Assert.Equal(new[] { "А", "Б", "В", "Г", "Д" }, pages.SelectMany(p => p).OrderBy(t => t));
			Assert.Equal(pages[1], BaseEntity.GetPagedEnitities<CarBrand>(2, 2).Select(c => c.Title));
			Assert.Empty(BaseEntity.GetPagedEnitities<CarBrand>(5, 2));
		}
	}
}
