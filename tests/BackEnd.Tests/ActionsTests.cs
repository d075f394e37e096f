using System;
using System.Linq;
using DataLayer;
using Xunit;

namespace BackEnd.Tests
{
	public class ActionsTests : Hosted
	{
		private static City AddCity(string title)
		{
			var city = new City { Title = title };
			LinqHelper.Context.Cities.InsertOnSubmit(city);
			LinqHelper.Context.SubmitChanges();
			return city;
		}

		private static Action AddAction(string title, DateTime? ends, City city)
		{
			var action = new Action { Title = title, DateEnds = ends };
			LinqHelper.Context.Actions.InsertOnSubmit(action);
			LinqHelper.Context.SubmitChanges();
			if (city != null)
				action.Cities.Add(city);
			LinqHelper.Context.SubmitChanges();
			return action;
		}

		[Fact]
		public void SearchByCity_ReturnsRunningPromotionsLinkedToIt_LatestEndFirst()
		{
			City minsk = AddCity("Минск"), brest = AddCity("Брест");
			AddAction("Скоро", DateTime.Now.AddDays(1), minsk);
			AddAction("Долго", DateTime.Now.AddDays(30), minsk);
			AddAction("Прошла", DateTime.Now.AddDays(-1), minsk);
			AddAction("Без срока", null, minsk);
			AddAction("В Бресте", DateTime.Now.AddDays(5), brest);

			WebHost.BeginRequest(null);
			Assert.Equal(new[] { "Долго", "Скоро" }, Actions.GetActionsBySearchParams(minsk.Id, 0, 0).Select(a => a.Title).ToArray());
			Assert.Equal(3, Actions.GetActionsBySearchParams(0, 0, 0).Count);
			Assert.Equal("Минск", Actions.GetActionsBySearchParams(minsk.Id, 0, 0)[0].Cities.Single().Title);
		}
	}
}
