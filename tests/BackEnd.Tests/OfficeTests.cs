/*
 * Tests the office directory: searching offices by brand, city, service and text with paging, the
 * office card, city ordering, and editing offices together with their services and brand links.
 * Directory builds one data set per database and keeps it in a static field. The set has three
 * companies with one office each, and offers that are either tied to brands or carry none. Find
 * joins one page of office titles, so an expected result and its order read as one string.
 * OfficeEditTests is a separate class and so gets a database of its own, which keeps its offices
 * out of these searches.
 */
using System;
using System.Linq;
using DataLayer;
using DataLayer.Models;
using Xunit;

namespace BackEnd.Tests
{
	public class OfficeTests : Hosted
	{
		internal static T Add<T>(T entity) where T : class
		{
			LinqHelper.Context.GetTable<T>().InsertOnSubmit(entity);
			LinqHelper.Context.SubmitChanges();
			return entity;
		}

		/// <summary>
		/// Links a service to an office, then links the given brands to that offer. Called with no
		/// brands, it leaves the offer with no brand links.
		/// </summary>
		internal static OfficeService Offer(Office office, Service service, params CarBrand[] brands)
		{
			OfficeService offer = Add(new OfficeService { Office_ID = office.Id, Service_ID = service.Id });
			offer.CarBrands.Add(brands);
			LinqHelper.Context.SubmitChanges();
			return offer;
		}

		private class Data
		{
			public City Minsk, Brest;
			public CarBrand Volvo, Audi;
			public Service Repair, Wash, Tyres;
			public Company Alpha, Beta;
			public Office A1, B1;
		}

		private static Data data;

		/// <summary>
		/// Alpha (priority 1): A1 in Minsk does brand-bound repair for Volvo and Audi and brand-free tyres;
		/// Beta (priority 2): B1 in Brest does brand-free washing; Gamma (priority 2, added later): G1 in Minsk repairs Audi.
		/// </summary>
		private static Data Directory()
		{
			// Built once per database. Later tests reuse the same objects, whose ids stay valid.
			if (data != null)
				return data;
			var d = new Data();
			// Two cities have a Sorting and two have none, for the city order test.
			d.Minsk = Add(new City { Title = "Минск", Sorting = 2 });
			d.Brest = Add(new City { Title = "Брест", Sorting = 1 });
			Add(new City { Title = "Гродно" });
			Add(new City { Title = "Витебск" });
			d.Volvo = Add(new CarBrand { Title = "Volvo" });
			d.Audi = Add(new CarBrand { Title = "Audi" });
			d.Repair = Add(new Service { Title = "Ремонт", HasBrandDependence = true, Sorting = 2 });
			d.Wash = Add(new Service { Title = "Мойка", Sorting = 1 });
			d.Tyres = Add(new Service { Title = "Шины", HasBrandDependence = false, Sorting = 3 });
			d.Alpha = Add(new Company { Title = "Альфа", Priority = 1, Site = "alpha.by", Email = "info@alpha.by" });
			d.Beta = Add(new Company { Title = "Бета", Priority = 2 });
			// Gamma and its office G1 are not kept in Data, so tests refer to them only through
			// expected titles.
			Company gamma = Add(new Company { Title = "Гамма", Priority = 2 });
			d.A1 = Add(new Office { Title = "Альфа-центр", Company_ID = d.Alpha.Id, City_ID = d.Minsk.Id, Address = "пр. Независимости, 1", Phone = "017" });
			d.B1 = Add(new Office { Title = "Бета-Брест", Company_ID = d.Beta.Id, City_ID = d.Brest.Id });
			Office g1 = Add(new Office { Title = "Гамма-Минск", Company_ID = gamma.Id, City_ID = d.Minsk.Id });
			Offer(d.A1, d.Repair, d.Volvo, d.Audi);
			Offer(d.A1, d.Tyres);
			Offer(d.B1, d.Wash);
			Offer(g1, d.Repair, d.Audi);
			WebHost.BeginRequest(null);
			return data = d;
		}

		/// <summary>
		/// Zero for brand, city or service means "any", as the tests below rely on.
		/// </summary>
		private static string Find(int brand, int city, int service, string text, int start = 0, int size = 10)
		{
			return string.Join(",", Company.GetOffices(brand, city, service, text, start, size).Select(o => o.Title));
		}

		private static string[] Split(string list)
		{
			// Card and comma-list strings are joined with ", " in no fixed order, so they are
			// split and sorted before comparing.
			return list.Split(new[] { ", " }, 0).OrderBy(t => t).ToArray();
		}

		[Fact]
		public void Directory_ListsABrandsOffices_AndShowsAnOfficeCard()
		{
			Data d = Directory();
			// A1 repairs this brand. B1's washing offer has no brands, and offers without brands
			// match any brand. G1 repairs only the other brand, so it is left out. Alpha's
			// priority 1 puts A1 first.
			Assert.Equal("Альфа-центр,Бета-Брест", Find(d.Volvo.Id, 0, 0, ""));
			Assert.Equal(2, Company.GetOfficesCount(d.Volvo.Id, 0, 0, ""));
			// A page of size 1 holds only the top-priority office.
			OfficeShort first = Company.GetOffices(d.Volvo.Id, 0, 0, "", 0, 1).Single();
			Assert.Equal(new object[] { d.A1.Id, d.Alpha.Id, "Альфа", "Минск", "пр. Независимости, 1", "017", "alpha.by", "info@alpha.by", 1 },
				new object[] { first.Id, first.CompanyId, first.CompanyTitle, first.City, first.Address, first.Phone, first.Site, first.Email, first.Priority });

			OfficeData card = Office.Get(d.A1.Id);
			Assert.Equal(new[] { "Альфа", "пр. Независимости, 1", "Минск", "017", "alpha.by", "info@alpha.by" }, new[] { card.Title, card.Address, card.City, card.Phone, card.Site, card.Email });
			// Services are keyed by title. An offer with no brands maps to an empty string.
			Assert.Equal(new[] { "Ремонт", "Шины" }, card.Services.Keys);
			Assert.Equal(new[] { "Audi", "Volvo" }, Split(card.Services["Ремонт"]));
			Assert.Equal("", card.Services["Шины"]);
			Assert.Null(Office.Get(0));
			Assert.Equal("Бета-Брест", Office.GetById(d.B1.Id).Title);
			Assert.Equal("Бета-Брест", Company.GetOfficesByCompanyId(d.Beta.Id).Single().Title);
			Assert.Equal(new[] { "Audi", "Volvo" }, Split(CarBrand.GetCommaSeparatedCarBrandsByOfficeID(d.A1.Id)));
			Assert.Equal(new[] { "Ремонт", "Шины" }, Split(Service.GetCommaSeparatedServicesByOfficeID(d.A1.Id)));

			Assert.Equal(new[] { "Мойка", "Ремонт", "Шины" }, Service.GetServices().Select(s => s.Title));
			Assert.Equal(new[] { "Мойка", "Ремонт", "Шины" }, Service.GetData().Select(s => s.Title));
			Assert.Equal("Ремонт", Service.GetServiceByID(d.Repair.Id).Title);
			// In that city for that brand: A1 offers repair and tyres, while G1's repair covers
			// only the other brand.
			Assert.Equal(new[] { "Ремонт", "Шины" }, Service.GetServicesByCityIdAndBrand(d.Minsk.Id, d.Volvo.Id).Select(s => s.Title).OrderBy(t => t));
			Assert.Equal(new[] { "Минск" }, City.GetCitiesByServiceId(d.Repair.Id, d.Volvo.Id).Select(c => c.Title));
			// Washing carries no brands, so asking with either brand still finds its city.
			Assert.Equal(new[] { "Брест" }, City.GetCitiesByServiceId(d.Wash.Id, d.Audi.Id).Select(c => c.Title));
		}

		[Fact]
		public void Directory_JoinsBrandAndBrandFreeOffers_ZeroMeansAny_PriorityLeads_CountAndPagesAgree()
		{
			Data d = Directory();
			// With every filter at 0, all three offices come back with Alpha's first. Gamma and
			// Beta share priority 2, and G1 is expected before B1.
			Assert.Equal("Альфа-центр,Гамма-Минск,Бета-Брест", Find(0, 0, 0, ""));
			Assert.Equal("Альфа-центр,Гамма-Минск", Find(d.Audi.Id, d.Minsk.Id, 0, ""));
			Assert.Equal("Альфа-центр,Гамма-Минск", Find(0, d.Minsk.Id, d.Repair.Id, ""));
			// The tyres offer has no brands, so the brand filter keeps A1.
			Assert.Equal("Альфа-центр", Find(d.Volvo.Id, 0, d.Tyres.Id, ""));
			Assert.Equal("Бета-Брест", Find(0, 0, 0, "Бета"));
			// The text is matched against office titles: "центр" appears only in A1's title.
			Assert.Equal("Альфа-центр", Find(d.Audi.Id, 0, 0, "центр"));
			// A null text throws ArgumentNullException instead of meaning "any".
			Assert.Throws<ArgumentNullException>(() => Find(0, 0, 0, null));

			Assert.Equal(3, Company.GetOfficesCount(0, 0, 0, ""));
			Assert.Equal(2, Company.GetOfficesCount(d.Audi.Id, d.Minsk.Id, 0, ""));
			// start is an item offset, not a page number: start 1 skips A1.
			Assert.Equal("Гамма-Минск,Бета-Брест", Find(0, 0, 0, "", 1, 5));
			Assert.Equal("Гамма-Минск", Find(0, 0, 0, "", 1, 1));
			// Start 3 is past all three offices, so the page is empty.
			Assert.Equal("", Find(0, 0, 0, "", 3, 5));
		}

		[Fact]
		public void Cities_WithASortingComeFirstInThatOrder_TheRestByTitle()
		{
			Directory();
			// Cities with a Sorting lead in that order (1, then 2). The two without one follow by
			// title.
			Assert.Equal(new[] { "Брест", "Минск", "Витебск", "Гродно" }, City.GetCities().Select(c => c.Title));
		}
	}

	/// <summary>
	/// A class of its own, so its offices never appear in OfficeTests' directory searches.
	/// </summary>
	public class OfficeEditTests : Hosted
	{
		[Fact]
		public void Office_IsAddedUpdatedLinkedAndDeleted()
		{
			City city = OfficeTests.Add(new City { Title = "Пинск" });
			Company company = OfficeTests.Add(new Company { Title = "Дельта" });
			Service oil = OfficeTests.Add(new Service { Title = "Замена масла" }), glass = OfficeTests.Add(new Service { Title = "Стёкла" });
			CarBrand kia = OfficeTests.Add(new CarBrand { Title = "Kia" }), seat = OfficeTests.Add(new CarBrand { Title = "Seat" });
			var office = new Office { Title = "Дельта-1", Company_ID = company.Id, City_ID = city.Id };
			Assert.True(Office.AddOffice(office));
			// The service added twice is stored once: ServicesIDs below holds two ids.
			office.Services.Add(new[] { oil, glass, oil });
			office.AutoServiceBrands.Add(kia);
			office.AutoPartsBrands.Add(new[] { kia, seat });
			office.Phone = "80165";
			Assert.True(Office.UpdateOffice(office));

			WebHost.BeginRequest(null);
			office = Office.GetById(office.Id);
			Assert.Equal("80165", office.Phone);
			Assert.Equal(new[] { glass.Id, oil.Id }.OrderBy(i => i).Select(i => i.ToString()), office.ServicesIDs.OrderBy(i => i));
			Assert.Equal(kia.Id.ToString(), office.AutoServiceBrandsString);
			office.Services.Remove(office.Services.Where(s => s.Id == oil.Id));
			office.AutoPartsBrands.Remove(office.AutoPartsBrands.Where(b => b.Id == kia.Id));
			// The second service now gets an offer with both brands, which stays after the
			// office-to-service link for the first service is removed.
			OfficeService offer = OfficeTests.Offer(office, Service.GetServiceByID(glass.Id), CarBrand.GetCarBrandByID(kia.Id), CarBrand.GetCarBrandByID(seat.Id));
			Assert.True(Office.UpdateOffice(office));

			WebHost.BeginRequest(null);
			office = Office.GetById(office.Id);
			Assert.Equal("Стёкла", office.Services.Single().Title);
			Assert.Equal("Seat", office.AutoPartsBrands.Single().Title);
			// The single offer of the office carries both brands.
			offer = office.OfficeServices.Single();
			Assert.Equal(2, offer.CarBrands.Count);
			offer.CarBrands.Remove(offer.CarBrands.Where(b => b.Id == kia.Id));
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			// After one brand is removed, the string lists only the other brand's id.
			Assert.Equal(seat.Id.ToString(), LinqHelper.Context.OfficeServices.Single(o => o.Id == offer.Id).CarBrandsString);
			// A second office offers the same service with no brands.
			OfficeTests.Offer(OfficeTests.Add(new Office { Title = "Дельта-2", Company_ID = company.Id, City_ID = city.Id }), Service.GetServiceByID(glass.Id));
			// DeleteOffice removes the office and its service links. The second office stays
			// listed, counted and findable by text.
			Assert.True(Office.DeleteOffice(Company.GetCompanyById(company.Id), office.Id));

			WebHost.BeginRequest(null);
			Assert.Null(Office.GetById(office.Id));
			Assert.Equal("Дельта-2", Company.GetOfficesByCompanyId(company.Id).Single().Title);
			Assert.Equal("Дельта-2", Company.GetOffices(0, 0, 0, "Дельта", 0, 10).Single().Title);
			Assert.Equal(1, Company.GetOfficesCount(0, 0, 0, "Дельта"));
			// The city is still found for this service and brand through the second office's offer
			// without brands.
			Assert.Equal("Пинск", City.GetCitiesByServiceId(glass.Id, seat.Id).Single().Title);
			Assert.Empty(LinqHelper.Context.OfficeToServices.Where(l => l.Office_ID == office.Id));
			// Deleting an office that is already gone throws ArgumentNullException.
			Assert.Throws<ArgumentNullException>(() => Office.DeleteOffice(Company.GetCompanyById(company.Id), office.Id));
		}

		[Fact]
		public void OfficeCard_NeedsACompanyAndACity_AndDistinctServiceTitles()
		{
			Company company = OfficeTests.Add(new Company { Title = "Эпсилон" });
			City city = OfficeTests.Add(new City { Title = "Лида" });
			// This office has no city.
			Office nowhere = OfficeTests.Add(new Office { Title = "Без города", Company_ID = company.Id });
			Office twice = OfficeTests.Add(new Office { Title = "Дубли", Company_ID = company.Id, City_ID = city.Id });
			OfficeTests.Offer(twice, OfficeTests.Add(new Service { Title = "Сход-развал" }));
			// Two distinct services with the same title are both offered by one office.
			OfficeTests.Offer(twice, OfficeTests.Add(new Service { Title = "Сход-развал" }));

			WebHost.BeginRequest(null);
			// Office.Get needs a city: without one it throws NullReferenceException.
			Assert.Throws<NullReferenceException>(() => Office.Get(nowhere.Id));
			// The card keys services by title, so two services with one title throw
			// ArgumentException, as a duplicate dictionary key does.
			Assert.Throws<ArgumentException>(() => Office.Get(twice.Id));
		}
	}
}
