/*
 * Runs the library end to end in one process. Start must come before anything touches System.Web,
 * and CreateDatabase rebuilds the schema. Each later stage opens with BeginRequest, so the library
 * calls in that stage find a fresh HttpContext with no signed-in user. The stages register and
 * activate a member, try an invalid registration, then store a brand, two models and a promotion
 * and read them back through the library's queries.
 */
using System;
using System.Linq;
using DataLayer;
using DataLayer.BusinessRules;

/// <summary>
/// Does the web site's part and runs a few jobs of the library against a fresh stand-in database.
/// </summary>
public static class Program
{
	public static void Main()
	{
		WebHost.Start();
		WebHost.CreateDatabase();

		WebHost.BeginRequest(null);
		var city = new City { Title = "Минск" };
		LinqHelper.Context.Cities.InsertOnSubmit(city);
		LinqHelper.Context.SiteConfigurations.InsertOnSubmit(new SiteConfiguration { Key = "ActivationPeriod", Value = "24" });
		// Submitted before AddMember because the member's City_ID is read from city.Id.
		LinqHelper.Context.SubmitChanges();

		Member.AddMember(new Member { Login = "ivanov", Name = "Иван Иванов", Email = "ivanov@example.com", Password = "secret", City_ID = city.Id, ActivationKey = "key-1" });
		Member member = Member.GetMemberByLogin("ivanov");
		Console.WriteLine("Member: {0} ({1}), id {2}", member.Name, member.Email, member.Id);
		// A null result from Authenticate prints refused; activation with the same key follows two
		// lines below.
		Console.WriteLine("Sign-in before activation: {0}", Member.Authenticate("ivanov", "secret") == null ? "refused" : "accepted");
		Member.ActivateAcount("ivanov", "key-1");
		// Login is read straight off the result, so a null from Authenticate here would throw
		// NullReferenceException.
		Console.WriteLine("Sign-in by e-mail after activation: {0}", Member.Authenticate("IVANOV@example.com", "secret").Login);

		WebHost.BeginRequest(null);
		try
		{
			Member.AddMember(new Member { Login = "", Email = "petrov@example.com", Password = "secret", City_ID = city.Id, ActivationKey = "key-2" });
		}
		catch (ValidationInsertException e)
		{
			Console.WriteLine("Second registration refused:");
			// Write, not WriteLine: the message is printed exactly as the exception carries it.
			Console.Write(e.Message);
		}

		WebHost.BeginRequest(null);
		var brand = new CarBrand { Title = "Volvo" };
		LinqHelper.Context.CarBrands.InsertOnSubmit(brand);
		LinqHelper.Context.SubmitChanges();
		LinqHelper.Context.CarModels.InsertOnSubmit(new CarModel { Name = "XC90", CarBrand_ID = brand.Id });
		LinqHelper.Context.CarModels.InsertOnSubmit(new CarModel { Name = "S60", CarBrand_ID = brand.Id });
		var action = new Action { Title = "Зимний сервис", ShortText = "Скидка на шиномонтаж", DateEnds = DateTime.Now.AddDays(30), Discount = 15 };
		LinqHelper.Context.Actions.InsertOnSubmit(action);
		LinqHelper.Context.SubmitChanges();
		// Single throws unless exactly one city has that id; the link itself is saved by the
		// following submit.
		action.Cities.Add(LinqHelper.Context.Cities.Single(c => c.Id == city.Id));
		LinqHelper.Context.SubmitChanges();

		WebHost.BeginRequest(null);
		Console.WriteLine("Brands: {0}", string.Join(", ", CarBrand.GetCarBrands().Select(b => b.Title)));
		Console.WriteLine("Models of {0}: {1}", brand.Title, string.Join(", ", Model.GetCarModelsByBrandID(brand.Id).Select(m => m.Name)));
		foreach (Action found in Actions.GetActionsBySearchParams(city.Id, 0, 0))
			Console.WriteLine("Promotion in {0}: {1} ({2}%, until {3:d})", city.Title, found.Title, found.Discount, found.DateEnds);
	}
}
