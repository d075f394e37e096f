/*
 * Covers the user car records and their running costs. A Garage builds the lookup rows a car
 * needs, and cars are added through UserCar.AddCar. The tests begin new requests between writing
 * and reading. They follow a car through read, mileage update, edit and removal, and check which
 * cars GetByID hides. They also cover the required-field validation on add and update, the
 * member's brand links, and the expense readers: listing, totals, filters, sorting with paging,
 * and maintenance visits as expenses.
 */
using System;
using System.Linq;
using DataLayer;
using DataLayer.BusinessRules;
using Xunit;

namespace BackEnd.Tests
{
	public class UserCarTests : Hosted
	{
		/// <summary>Inserts and submits an entity through the context, as a site's admin pages would.</summary>
		internal static T Add<T>(T item) where T : class
		{
			LinqHelper.Context.GetTable<T>().InsertOnSubmit(item);
			LinqHelper.Context.SubmitChanges();
			return item;
		}

		/// <summary>A member, a brand with one model, a petrol engine and a manual gearbox.</summary>
		internal sealed class Garage
		{
			public Member Owner;
			public CarBrand Brand;
			public CarModel Model;
			public FuelType Petrol;
			public Engine Engine;
			public TransmissionType Manual;

			/// <summary>
			/// Each Garage inserts its own city and builds the login from the city's Id, so several
			/// garages in one database get distinct logins and emails.
			/// </summary>
			public Garage()
			{
				City city = Add(new City { Title = "Минск" });
				string login = "owner" + city.Id;
				Owner = Add(new Member { Login = login, Email = login + "@example.com", Password = "secret", City_ID = city.Id, ActivationKey = "key" });
				Brand = Add(new CarBrand { Title = "Volvo" });
				Model = Add(new CarModel { Name = "S60", CarBrand_ID = Brand.Id });
				Petrol = Add(new FuelType { Name = "Бензин" });
				Engine = Add(new Engine { CapacityMl = 2000, FuelType_ID = Petrol.Id });
				Manual = Add(new TransmissionType { Name = "Механика" });
			}

			/// <summary>
			/// Returns a filled car that is not yet saved, so a test can blank fields before adding
			/// it. DeletedByUser is false, which GetByID requires before it shows the car.
			/// </summary>
			public UserCar NewCar(int year)
			{
				return new UserCar { Name = "Моя", User_ID = Owner.Id, CarBrands_ID = Brand.Id, CarModels_ID = Model.Id, Transmission_ID = Manual.Id,
					Engine_ID = Engine.Id, CreateYear = year, MileageKm = 1000, DeletedByUser = false };
			}

			/// <summary>
			/// Saves through UserCar.AddCar, which runs the required-field validation, so the car
			/// gets its Id here.
			/// </summary>
			public UserCar AddCar(int year)
			{
				UserCar car = NewCar(year);
				UserCar.AddCar(car);
				return car;
			}
		}

		[Fact]
		public void AddCar_ThenReadUpdateAndRemove_AsTheOwnersPagesDo()
		{
			var garage = new Garage();
			UserCar car = garage.AddCar(2010);

			WebHost.BeginRequest(null);
			// SetMileage writes MileageKmCurrent; the original MileageKm of 1000 stays, as read
			// below.
			UserCar.SetMileage(car.Id, 25000);
			WebHost.BeginRequest(null);
			UserCar read = UserCar.GetByID(car.Id);
			Assert.Equal(new int?[] { 1000, 25000, 2010 }, new[] { read.MileageKm, read.MileageKmCurrent, read.CreateYear });
			Assert.Equal("S60", read.CarModels.Name);
			// UpdateCar submits the change made to the car read in this same request.
			read.Name = "Другая";
			UserCar.UpdateCar();

			WebHost.BeginRequest(null);
			Assert.Equal("Другая", UserCar.GetByID(car.Id).Name);
			UserCar.RemoveByID(car.Id);
			WebHost.BeginRequest(null);
			// RemoveByID deletes the row itself rather than hiding it, as the direct table query
			// shows.
			Assert.Null(UserCar.GetByID(car.Id));
			Assert.Empty(LinqHelper.Context.UserCars.Where(c => c.Id == car.Id));
		}

		[Fact]
		public void GetByID_HidesCarsNotMarkedAsKept_AndRegistratedPeriodCountsFromMidnight()
		{
			var garage = new Garage();
			// GetByID shows only cars with DeletedByUser false; null and true both hide the car.
			UserCar kept = garage.AddCar(2010), unmarked = garage.NewCar(2010), deleted = garage.NewCar(2010);
			unmarked.DeletedByUser = null;
			deleted.DeletedByUser = true;
			UserCar.AddCar(unmarked);
			UserCar.AddCar(deleted);

			WebHost.BeginRequest(null);
			Assert.NotNull(UserCar.GetByID(kept.Id));
			Assert.Null(UserCar.GetByID(unmarked.Id));
			Assert.Null(UserCar.GetByID(deleted.Id));
			DateTime before = DateTime.Now;
			// The period is measured from midnight of the car's registration date, so for a car
			// added today it equals the time of day: read at 14:30, it is about 14 h 30 min. The
			// bounds taken before and after the call allow for the time in between.
			TimeSpan period = UserCar.RegistratedPeriod(kept.Id);
			Assert.InRange(period, before.TimeOfDay, DateTime.Now.TimeOfDay);
		}

		[Fact]
		public void AddAndUpdate_RefuseACarMissingARequiredField_ListingEveryMissingOne()
		{
			var garage = new Garage();
			UserCar car = garage.NewCar(2010);
			car.Name = null;
			car.Engine_ID = null;
			car.MileageKm = null;
			// Validation reports every missing field at once, in the order Name, Engine_ID,
			// MileageKm, each line ended by Environment.NewLine.
			var refused = Assert.Throws<ValidationInsertException>(() => UserCar.AddCar(car));
			Assert.Equal("Name is a required field." + Environment.NewLine + "Engine_ID is a required field." + Environment.NewLine
				+ "MileageKm is a required field." + Environment.NewLine, refused.Message);

			WebHost.BeginRequest(null);
			car = garage.AddCar(2010);
			WebHost.BeginRequest(null);
			UserCar.GetByID(car.Id).CreateYear = null;
			// UpdateUserCar validates the tracked car before saving and throws for the cleared
			// CreateYear.
			refused = Assert.Throws<ValidationInsertException>(() => UserCar.UpdateUserCar());
			Assert.Equal("CreateYear is a required field." + Environment.NewLine, refused.Message);
			WebHost.BeginRequest(null);
			// The refused update wrote nothing: the next request still reads 2010.
			Assert.Equal(2010, UserCar.GetByID(car.Id).CreateYear);
		}

		[Fact]
		public void MemberCarBrands_AddsAndRemovesTheMembersBrands()
		{
			var garage = new Garage();
			CarBrand audi = Add(new CarBrand { Title = "Audi" });
			Member owner = LinqHelper.Context.Members.Single(m => m.Id == garage.Owner.Id);
			owner.CarBrands.Add(garage.Brand);
			owner.CarBrands.Add(audi);
			// Adding Audi twice leaves one link, as the two-title check below shows.
			owner.CarBrands.Add(audi);
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			owner = LinqHelper.Context.Members.Single(m => m.Id == garage.Owner.Id);
			Assert.Equal(new[] { "Audi", "Volvo" }, owner.CarBrands.Select(b => b.Title).OrderBy(t => t).ToArray());
			// Removing a brand from the collection drops only the member's link, and Audi stays.
			owner.CarBrands.Remove(owner.CarBrands.Single(b => b.Title == "Volvo"));
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			Assert.Equal("Audi", LinqHelper.Context.Members.Single(m => m.Id == garage.Owner.Id).CarBrands.Single().Title);
		}

		/// <summary>
		/// Dates fall in May 2011 on the given day. Mileage and price may be null, to test expenses
		/// without amounts.
		/// </summary>
		private static AdditionalExpense AddExpense(UserCar car, string name, AdditionalExpenseCategory category, int day, int? mileage, int? price)
		{
			return Add(new AdditionalExpense { Name = name, UserCar_ID = car.Id, Category_ID = category.Id, Date = new DateTime(2011, 5, day), MileageKm = mileage, TotalPriceRubl = price });
		}

		[Fact]
		public void RunningCosts_ListPageAndTotalACarsExpenses_AsCommonExpenseItems()
		{
			var garage = new Garage();
			UserCar car = garage.AddCar(2010), other = garage.AddCar(2011);
			AdditionalExpenseCategory fuel = Add(new AdditionalExpenseCategory { Name = "Топливо" }), wash = Add(new AdditionalExpenseCategory { Name = "Мойка" });
			AddExpense(car, "Заправка", fuel, 1, 23500, 120);
			AdditionalExpense washing = AddExpense(car, "Мойка кузова", wash, 2, 20000, 30);
			// This expense belongs to the second car and must not show up in the first car's
			// count, total or lists.
			AddExpense(other, "Чужая", fuel, 3, 100, 1000);

			WebHost.BeginRequest(null);
			Assert.Equal(2, AdditionalExpense.GetItemsCount(car.Id));
			// 150 is 120 + 30; the other car's 1000 is not added.
			Assert.Equal(150m, AdditionalExpense.GetAdditionalExpensesTotalCost(car.Id));
			Assert.Equal(new[] { "Заправка", "Мойка кузова" }, AdditionalExpense.GetAdditionalExpenses(car.Id).Select(e => e.Name).OrderBy(n => n).ToArray());
			Assert.Equal("Мойка", AdditionalExpense.GetAdditionalExpense(washing.Id).Category.Name);
			Assert.Equal("Мойка", AdditionalExpenseCategory.AdditionalExpenseCategoryNames().Single(c => c.Key == wash.Id).Value);

			IUserExpense refuel = AdditionalExpense.GetExpensesByUserCar(car.Id).Single(e => e.ExpenseName == "Заправка");
			// ExpenseMileageGroup puts 23500 in the 30000 group, while the 20000 checked below
			// stays in the 20000 group, so a value on a boundary keeps that group.
			Assert.Equal(new object[] { "Топливо", fuel.Id, new DateTime(2011, 5, 1), 23500, 30000, 120 },
				new object[] { refuel.ExpenseCategory, refuel.ExpenseCategoryID, refuel.ExpenseDate, refuel.ExpenseMileage, refuel.ExpenseMileageGroup, refuel.ExpenseTotalPrice });
			Assert.Equal(20000, AdditionalExpense.GetAdditionalExpense(washing.Id).ExpenseMileageGroup);
			Assert.Equal("Заправка", AdditionalExpense.GetExpensesByCategories(car.Id, new[] { fuel.Id }).Single().ExpenseName);
			// The period 2–3 May finds only the washing on day 2, since the day-3 expense belongs
			// to the other car.
			Assert.Equal("Мойка кузова", AdditionalExpense.GetExpensesByPeriod(car.Id, new DateTime(2011, 5, 2), new DateTime(2011, 5, 3)).Single().ExpenseName);
			// Mileage bounds 20001–23500 leave out the washing at 20000 and include the refuel at
			// the upper bound, 23500.
			Assert.Equal("Заправка", AdditionalExpense.GetExpensesByMileage(car.Id, 20001, 23500).Single().ExpenseName);

			TOMaintenance to15 = Add(new TOMaintenance { Name = "ТО-15" });
			Add(new TOMaintenanceUser { Maintenance_ID = to15.Id, UserCar_ID = car.Id, Date = new DateTime(2011, 6, 1), MileageKm = 15000, PriceRub = 900 });
			// This visit has no PriceRub, and GetExpensesByUserCar below returns only the priced
			// one.
			Add(new TOMaintenanceUser { Maintenance_ID = to15.Id, UserCar_ID = car.Id, Date = new DateTime(2011, 6, 2), MileageKm = 16000 });
			Add(new TOMaintenanceUser { Maintenance_ID = to15.Id, UserCar_ID = other.Id, Date = new DateTime(2011, 6, 1), MileageKm = 15000, PriceRub = 900 });
			WebHost.BeginRequest(null);
			IUserExpense visit = TOMaintenanceUser.GetExpensesByUserCar(car.Id).Single();
			Assert.Equal(new object[] { "ТО-15", "ТО", 15000, 900 }, new object[] { visit.ExpenseName, visit.ExpenseCategory, visit.ExpenseMileage, visit.ExpenseTotalPrice });
			// A one-day period and a one-value mileage range both include the visit, so both
			// bounds are inclusive.
			Assert.Single(TOMaintenanceUser.GetExpensesByPeriod(car.Id, new DateTime(2011, 6, 1), new DateTime(2011, 6, 1)));
			Assert.Single(TOMaintenanceUser.GetExpensesByMileage(car.Id, 15000, 15000));
			Assert.Empty(TOMaintenanceUser.GetExpensesByMileage(car.Id, 15001, 20000));
		}

		[Fact]
		public void RunningCosts_SortByEveryKeyEitherWay_PageAfterSorting_UnknownKeyIsNewestFirst()
		{
			var garage = new Garage();
			UserCar car = garage.AddCar(2010);
			Func<string, AdditionalExpenseCategory> category = name => Add(new AdditionalExpenseCategory { Name = name });
			AdditionalExpenseCategory a = category("А"), b = category("Б"), c = category("В"), d = category("Г");
			// Each expense has a distinct category, day, mileage and price, so every sort key
			// gives its own order. By day the order is 2,1,4,3; by price it is 3,1,2,4.
			AddExpense(car, "1", b, 2, 100, 20);
			AddExpense(car, "2", d, 1, 400, 30);
			AddExpense(car, "3", c, 4, 200, 10);
			AddExpense(car, "4", a, 3, 300, 40);

			WebHost.BeginRequest(null);
			Func<string, string> order = key => string.Concat(AdditionalExpense.GetItems(car.Id, key, 10, 0).Select(e => e.Name));
			// Known keys sort ascending, and " DESC" reverses them. null, the lower-case "name"
			// and "Price ASC" are not recognised and give the date-descending order 3412.
			Assert.Equal(new[] { "1234", "4321", "2143", "3412", "3124", "4213", "1342", "2431", "4132", "2314", "3412", "3412", "3412" },
				new[] { "Name", "Name DESC", "Date", "Date DESC", "Price", "Price DESC", "MileageKm", "MileageKm DESC", "Category", "Category DESC", null, "name", "Price ASC" }.Select(order).ToArray());
			// Paging applies after sorting: Name DESC is 4321, and a page of 2 starting after 1
			// row gives 3 and 2.
			Assert.Equal("32", string.Concat(AdditionalExpense.GetItems(car.Id, "Name DESC", 2, 1).Select(e => e.Name)));
		}

		[Fact]
		public void RunningCosts_TotalIsNullWithoutAmounts_AndExpenseGettersThrowOnMissingValues()
		{
			var garage = new Garage();
			UserCar car = garage.AddCar(2010);
			// With no expenses the total is null, not 0, and adding an expense without a price
			// keeps it null.
			Assert.Null(AdditionalExpense.GetAdditionalExpensesTotalCost(car.Id));
			AddExpense(car, "Без суммы", Add(new AdditionalExpenseCategory { Name = "Прочее" }), 1, null, null);

			WebHost.BeginRequest(null);
			Assert.Null(AdditionalExpense.GetAdditionalExpensesTotalCost(car.Id));
			IUserExpense blank = AdditionalExpense.GetExpensesByUserCar(car.Id).Single();
			Assert.Equal("Прочее", blank.ExpenseCategory);
			// The interface getters throw InvalidOperationException when mileage or price is null,
			// instead of returning a default.
			Assert.Throws<InvalidOperationException>(() => blank.ExpenseMileage);
			Assert.Throws<InvalidOperationException>(() => blank.ExpenseMileageGroup);
			Assert.Throws<InvalidOperationException>(() => blank.ExpenseTotalPrice);
		}
	}
}
