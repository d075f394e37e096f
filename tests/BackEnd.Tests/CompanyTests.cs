/*
 * Registers, activates, signs in and links companies through the Company API. An ActivationPeriod
 * row in SiteConfigurations governs whether activation has expired. Setting writes that row
 * directly before the calls that depend on it. WebHost.BeginRequest opens a new request after
 * seeding; given a login, it makes that company Company.CurrentCompany.
 */
using System;
using System.Linq;
using DataLayer;
using Xunit;

namespace BackEnd.Tests
{
	public class CompanyTests : Hosted
	{
		private static T Add<T>(T entity) where T : class
		{
			LinqHelper.Context.GetTable<T>().InsertOnSubmit(entity);
			LinqHelper.Context.SubmitChanges();
			return entity;
		}

		/// <summary>
		/// An upsert by key: it reuses an existing row or inserts one, then stores the value.
		/// Repeated calls with the same key therefore keep a single row, which the SingleOrDefault
		/// lookup relies on.
		/// </summary>
		internal static void Setting(string key, string value)
		{
			SiteConfiguration row = LinqHelper.Context.SiteConfigurations.SingleOrDefault(s => s.Key == key) ?? Add(new SiteConfiguration { Key = key, CacheTime = 0 });
			row.Value = value;
			LinqHelper.Context.SubmitChanges();
		}

		private static Company NewCompany(string login)
		{
			return new Company { Login = login, Title = "ООО " + login, Email = login + "@example.com", Password = "pass", ActivationKey = "key-" + login };
		}

		[Fact]
		public void Company_RegistersActivatesSignsInAndIsFound()
		{
			Setting("ActivationPeriod", "24");
			Assert.True(Company.AddCompany(NewCompany("autohaus")));

			WebHost.BeginRequest(null);
			// The account was stored in lower case, so the lookup by login ignores case.
			Company found = Company.GetCompanyByLogin("AutoHaus");
			Assert.Equal("ООО autohaus", found.Title);
			// The company is not activated yet, so even the right password gives null.
			Assert.Null(Company.Authenticate("autohaus", "pass"));
			Company.ActivateAccount("autohaus", "key-autohaus");
			// After activation the email also works as a login, again regardless of case.
			Assert.Equal(found.Id, Company.Authenticate("AUTOHAUS@example.com", "pass").Id);
			// Unlike the login, the password is case-sensitive.
			Assert.Null(Company.Authenticate("autohaus", "Pass"));
			Assert.True(Company.IsExist(found.Id));
			Assert.True(Company.IsExist("autohaus"));
			// An id 1000 past this company is beyond any id this class creates.
			Assert.False(Company.IsExist(found.Id + 1000));
			Assert.Equal("autohaus", Company.GetLoginById(found.Id));
			Assert.Equal("ООО autohaus", Company.GetCompanyById(found.Id).Title);

			found.Phone = "123-45-67";
			Assert.True(Company.UpdateCompany(found));
			// Signing in as the company makes it CurrentCompany, which shows the updated phone and
			// a true Status.
			WebHost.BeginRequest("autohaus");
			Assert.Equal("123-45-67", Company.CurrentCompany.Phone);
			Assert.True(Company.CurrentCompany.Status);
		}

		[Fact]
		public void Activation_ExpiresAfterThePeriod_ForANewAccountOnly()
		{
			Company late = NewCompany("late");
			Assert.False(late.ActivationKeyConfirmed);
			// A new Company already has an unconfirmed key and an ActivationKeyDate of about now,
			// before anything is saved.
			Assert.True(late.ActivationKeyDate > DateTime.Now.AddMinutes(-1));
			Company.AddCompany(late);
			// The period is set after adding. Set to −1, it makes activation throw an Exception
			// with the localized expiry message.
			Setting("ActivationPeriod", "-1");

			WebHost.BeginRequest(null);
			Assert.Equal("Период активации истек", Assert.Throws<Exception>(() => Company.ActivateAccount("late", "key-late")).Message);
			late = Company.GetCompanyByLogin("late");
			// Once Created lies three minutes after ActivationKeyDate, the expiry flag reads
			// false.
			late.Created = late.ActivationKeyDate.Value.AddMinutes(3);
			Assert.False(late.ActivationOfNewUserExpired);
			Setting("ActivationPeriod", "1");
			// A wrong key neither throws nor activates, so sign-in still gives null until the
			// right key is used.
			Company.ActivateAccount("late", "wrong-key");
			Assert.Null(Company.Authenticate("late", "pass"));
			Company.ActivateAccount("late", "key-late");
			Assert.Equal("late", Company.Authenticate("late", "pass").Login);

			// Without the fields NewCompany fills in, reading ActivationOfNewUserExpired throws
			// InvalidOperationException.
			var nokey = new Company { Login = "nokey", ActivationKeyConfirmed = false };
			Company.AddCompany(nokey);
			Assert.Throws<InvalidOperationException>(() => nokey.ActivationOfNewUserExpired);
		}

		[Fact]
		public void Company_LinksServicesAndBrands_AndUnlinksThem()
		{
			Service repair = Add(new Service { Title = "Ремонт" }), paint = Add(new Service { Title = "Покраска" });
			CarBrand volvo = Add(new CarBrand { Title = "Volvo" }), audi = Add(new CarBrand { Title = "Audi" });
			Company company = Add(NewCompany("links"));
			company.Services.Add(repair);
			company.Services.Add(paint);
			// One brand goes into both the service and the parts collections. The two collections
			// are independent, as the removal below shows.
			company.AutoServiceBrands.Add(volvo);
			company.AutoPartsBrands.Add(audi);
			company.AutoPartsBrands.Add(volvo);
			Company.UpdateCompany(company);

			WebHost.BeginRequest(null);
			company = Company.GetCompanyById(company.Id);
			// ServicesIDs yields ids as strings. Both sides are sorted because their order is not
			// asserted.
			Assert.Equal(new[] { paint.Id, repair.Id }.OrderBy(i => i).Select(i => i.ToString()), company.ServicesIDs.OrderBy(i => i));
			// With a single brand, the comma-separated string is just that brand's id.
			Assert.Equal(volvo.Id.ToString(), company.AutoServiceBrandsString);
			Assert.Equal(2, company.AutoPartsBrands.Count);
			// Removing from the collections and then calling UpdateCompany drops those links. The
			// next request sees what remains.
			company.Services.Remove(company.Services.Single(s => s.Id == repair.Id));
			company.AutoPartsBrands.Remove(company.AutoPartsBrands.Single(b => b.Id == audi.Id));
			Company.UpdateCompany(company);

			WebHost.BeginRequest(null);
			company = Company.GetCompanyById(company.Id);
			Assert.Equal("Покраска", company.Services.Single().Title);
			Assert.Equal("Volvo", company.AutoPartsBrands.Single().Title);
			// Removing the brand from the parts list left its service-list link in place.
			Assert.Equal("Volvo", company.AutoServiceBrands.Single().Title);
		}
	}
}
