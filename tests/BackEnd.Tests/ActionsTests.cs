/*
 * Tests the promotion queries of Actions against rows the tests insert through LinqHelper.Context.
 * Each test saves cities, categories and brands first, then actions linked to them. It calls
 * WebHost.BeginRequest(null) before reading back through the Actions methods. The expected lists
 * are ordered by latest end date first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using Xunit;

namespace BackEnd.Tests
{
	public class ActionsTests : Hosted
	{
		/// <summary>
		/// Inserts and submits at once, so the row exists before the helpers below link other rows
		/// to it.
		/// </summary>
		private static T Add<T>(T entity) where T : class
		{
			LinqHelper.Context.GetTable<T>().InsertOnSubmit(entity);
			LinqHelper.Context.SubmitChanges();
			return entity;
		}

		/// <summary>
		/// Links are added to the already saved action and submitted again. A null city leaves the
		/// action without one, so only a search with city 0 can find it.
		/// </summary>
		private static Action AddAction(string title, DateTime? ends, City city, ActionsCategory category = null, CarBrand brand = null)
		{
			var action = Add(new Action { Title = title, DateEnds = ends });
			if (city != null)
				action.Cities.Add(city);
			if (category != null)
				action.Categories.Add(category);
			if (brand != null)
				action.Brands.Add(brand);
			LinqHelper.Context.SubmitChanges();
			return action;
		}

		private static string[] Titles(IEnumerable<Action> actions)
		{
			return actions.Select(a => a.Title).ToArray();
		}

		[Fact]
		public void FiltersNeedLinks_ZeroIsNoFilter_ListCountPageAndExistsAgree()
		{
			City gomel = Add(new City { Title = "Гомель" });
			ActionsCategory tyres = Add(new ActionsCategory { Title = "Шины" }), oil = Add(new ActionsCategory { Title = "Масло" });
			CarBrand volvo = Add(new CarBrand { Title = "Volvo" }), audi = Add(new CarBrand { Title = "Audi" });
			Action first = AddAction("Шины Volvo", DateTime.Now.AddDays(3), gomel, tyres, volvo);
			AddAction("Шины Audi", DateTime.Now.AddDays(2), gomel, tyres, audi);
			AddAction("Масло Volvo", DateTime.Now.AddDays(1), gomel, oil, volvo);
			AddAction("Шины без города", DateTime.Now.AddDays(4), null, tyres, volvo);
			first.Picture = "big.jpg";
			first.PicturePreview = "small.jpg";
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			// The ends were +3, +2, +1 and +4 days. Each filtered list is expected latest end
			// first, with a 0 argument leaving that filter out.
			Assert.Equal(new[] { "Шины Volvo", "Шины Audi" }, Titles(Actions.GetActionsBySearchParams(gomel.Id, tyres.Id, 0)));
			Assert.Equal(new[] { "Шины Volvo", "Масло Volvo" }, Titles(Actions.GetActionsBySearchParams(gomel.Id, 0, volvo.Id)));
			Assert.Equal(new[] { "Шины без города", "Шины Volvo" }, Titles(Actions.GetActionsBySearchParams(0, tyres.Id, volvo.Id)));
			Assert.Equal(3, Actions.GetActionsCountBySearchParams(gomel.Id, 0, 0));
			// The three Gomel actions in order are Volvo (+3), Audi (+2), Масло (+1). Arguments 1
			// and 2 are expected to give the second and third. With a page size of 2, page 2 still
			// holds one action while page 3 holds none.
			Assert.Equal(new[] { "Шины Audi", "Масло Volvo" }, Titles(Actions.GetActionsPartBySearchParams(gomel.Id, 0, 0, 1, 2)));
			Assert.True(Actions.IsExistsOnPage(gomel.Id, 0, 0, 2, 2));
			Assert.False(Actions.IsExistsOnPage(gomel.Id, 0, 0, 3, 2));
			// No action is both in the oil category and for Audi, so the filters are expected to
			// be combined with AND.
			Assert.Equal(0, Actions.GetActionsCountBySearchParams(gomel.Id, oil.Id, audi.Id));

			// The expected order is that of insertion, not alphabetical, which would put Масло
			// first.
			Assert.Equal(new[] { "Шины", "Масло" }, Actions.GetCategories().Select(c => c.Title).ToArray());
			Action loaded = Actions.GetById(first.Id);
			Assert.Equal(new[] { "Шины" }, loaded.Categories.Select(c => c.Title).ToArray());
			Assert.Equal(new[] { "Гомель" }, loaded.Cities.Select(c => c.Title).ToArray());
			Assert.Equal(new[] { "Volvo" }, loaded.Brands.Select(b => b.Title).ToArray());
			Assert.Equal("/upload/contents/307/big.jpg", loaded.PictureUrl);
			Assert.Equal("/upload/contents/307/small.jpg", loaded.PreviewImage);
			Assert.Equal("/actionsdiscount/item/{0}/", loaded.LinkTemplate);
			// A freshly loaded action is expected to report its Modified value as PubDate.
			Assert.Equal(loaded.Modified, loaded.PubDate);
		}
	}

	/// <summary>
	/// A database of its own, so the random pick first sees no promotions at all.
	/// </summary>
	public class RunningActionsTests : Hosted
	{
		[Fact]
		public void Lists_KeepRunningPromotionsLatestEndFirst_RandomPickIsNullWhenNoneRuns()
		{
			// The pick runs before anything is inserted, so it must cope with an empty table.
			Assert.Null(Actions.GetRamdomAction());
			foreach (int days in new[] { -2, 5, 1, 9 })
				LinqHelper.Context.Actions.InsertOnSubmit(new Action { Title = "+" + days, DateEnds = DateTime.Now.AddDays(days) });
			LinqHelper.Context.Actions.InsertOnSubmit(new Action { Title = "без срока" });
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			Assert.Equal(new[] { "+9", "+5", "+1" }, Actions.GetActions().Select(a => a.Title).ToArray());
			// Passing 2 keeps only the first two of the full list, latest end first.
			Assert.Equal(new[] { "+9", "+5" }, Actions.GetActions(2).Select(a => a.Title).ToArray());
			Assert.Contains(Actions.GetRamdomAction().Title, new[] { "+9", "+5", "+1" });
		}
	}
}
