/*
 * Checks how a car gets a service book and how the book's maintenance grid is built, paged, priced
 * and saved. Schedule builds a fixed book of ten visits with two routine works and a car on it;
 * Visit records an owner's entry at a grid position; Entry and Work build entries whose Save
 * writes the owner's record, which Recorded reads back as a date:price:km:works string. Tests
 * begin a new request between writes and reads. The second class checks the order in which a car's
 * book is chosen.
 */
using System;
using System.Linq;
using DataLayer;
using QPModel.Data;
using Xunit;
using static BackEnd.Tests.ServiceBookTests;
using static BackEnd.Tests.UserCarTests;

namespace BackEnd.Tests
{
	public class ServiceBookTests : Hosted
	{
		/// <summary>
		/// Adds a book, universal or not, with a maintenance interval in km and an optional fuel
		/// type; a null fuel leaves FuelType_ID null.
		/// </summary>
		internal static ServiceBook AddBook(string name, bool universal = false, int? intervalKm = 10000, FuelType fuel = null)
		{
			return Add(new ServiceBook { Name = name, UniversalBook = universal, MaintenancesPriorityKm = intervalKm, FuelType_ID = fuel == null ? (int?)null : fuel.Id });
		}

		/// <summary>
		/// Adds a plain book and a link tying it to the garage's brand, model and engine, a year
		/// range whose bounds both match (as the choice test shows for 2008 and 2012) and a
		/// gearbox.
		/// </summary>
		internal static ServiceBook AddLinkedBook(Garage garage, string name, int startYear, int endYear, TransmissionType transmission)
		{
			ServiceBook book = AddBook(name);
			Add(new ServiceBookLink { CarBrand_ID = garage.Brand.Id, CarModel_ID = garage.Model.Id, Engine_ID = garage.Engine.Id, StartYear = startYear, EndYear = endYear,
				TransmissionType_ID = transmission.Id, ServiceBook_ID = book.Id });
			return book;
		}

		/// <summary>The book CheckNewServiceBook gives a car of that year, saved and read back.</summary>
		internal static string BookOf(UserCar car)
		{
			car.CheckNewServiceBook();
			WebHost.BeginRequest(null);
			// Reads the car again by id instead of using the object passed in, and gives null when
			// no book was attached.
			ServiceBook book = UserCar.GetByID(car.Id).ServiceBook;
			return book == null ? null : book.Name;
		}

		/// <summary>
		/// The work types the library knows by id (TOWorkType.GetWorkTypeId), as the site's CMS holds them.
		/// </summary>
		private static void AddWorkTypes()
		{
			// Inserts only into an empty table, so building Schedule in several tests on one
			// database does not insert the same ids twice.
			if (LinqHelper.Context.TOWorkTypes.Any())
				return;
			// Each pair is an item id and its alias; the GetWorkTypeId test expects these aliases
			// to map back to these ids.
			foreach (var type in new[] { Tuple.Create(1751, "К"), Tuple.Create(1752, "П"), Tuple.Create(1753, "З"), Tuple.Create(1836, "З!"), Tuple.Create(4300, "ПП"), Tuple.Create(4301, "ПЗ") })
			{
				// The row goes into CONTENT_ITEM first, then into CONTENT_315 under the same id
				// with the alias in the Псевдоним column.
				LinqHelper.Context.ExecuteCommand("INSERT INTO CONTENT_ITEM (CONTENT_ITEM_ID, CONTENT_ID, STATUS_TYPE_ID, VISIBLE, ARCHIVE, CREATED, MODIFIED, LAST_MODIFIED_BY) VALUES ({0}, 315, 119, 1, 0, {1}, {1}, 1)", type.Item1, DateTime.Now);
				LinqHelper.Context.ExecuteCommand("INSERT INTO CONTENT_315 (CONTENT_ITEM_ID, STATUS_TYPE_ID, VISIBLE, ARCHIVE, CREATED, MODIFIED, LAST_MODIFIED_BY, [Псевдоним]) VALUES ({0}, 119, 1, 0, {1}, {1}, 1, {2})", type.Item1, DateTime.Now, type.Item2);
			}
		}

		/// <summary>
		/// A book of ten visits p1..p10 (listed in the grid's order, made in another) with two routine works
		/// ("Масло" checked "З" at every visit), and a car on that book.
		/// </summary>
		private sealed class Schedule
		{
			public Garage Garage = new Garage();
			public ServiceBook Book;
			public TORoutineWork Oil, Filter;
			/// <summary>
			/// Indexed by grid position minus one, so Visits[0] is p1 whatever order the rows were
			/// made in.
			/// </summary>
			public TOMaintenance[] Visits = new TOMaintenance[10];
			public UserCar Car;

			public Schedule()
			{
				AddWorkTypes();
				Book = AddBook("Книжка", false, 10000);
				// true lets GetTORoutineWork create a missing work; the rows are submitted before
				// they are linked to the book.
				Oil = TORoutineWork.GetTORoutineWork("Масло", "Двигатель", true);
				Filter = TORoutineWork.GetTORoutineWork("Фильтр", "Двигатель", true);
				LinqHelper.Context.SubmitChanges();
				Book.RoutineWorks.Add(new[] { Oil, Filter });
				LinqHelper.Context.SubmitChanges();
				TOWorkDetail oilCheck = TOWorkDetail.GetWorkDetail(Oil.Id, "З");
				// position in the grid, Sort, km, made in the order listed
				foreach (int[] visit in new[] { new[] { 3, 2, 15000 }, new[] { 2, 1, 30000 }, new[] { 4, 2, 15000 }, new[] { 1, 1, 20000 },
					new[] { 10, 3, 100000 }, new[] { 9, 3, 90000 }, new[] { 8, 3, 80000 }, new[] { 7, 3, 70000 }, new[] { 6, 3, 60000 }, new[] { 5, 3, 50000 } })
				{
					// Every visit costs 2000 and checks Масло with З. Sort and km give the grid
					// order p1..p10: sort 1 at 20000 and 30000, sort 2 twice at 15000 with p3 made
					// before p4, then sort 3 by km.
					TOMaintenance item = Add(new TOMaintenance { Name = "p" + visit[0], Sort = visit[1], MileageKm = visit[2], PriceRubl = 2000, ServiceBook_ID = Book.Id });
					item.WorkDetails.Add(oilCheck);
					LinqHelper.Context.SubmitChanges();
					Visits[visit[0] - 1] = item;
				}
				Car = AddCar();
			}

			public UserCar AddCar()
			{
				// A 2010 car from the garage, put on this book directly rather than through
				// CheckNewServiceBook.
				UserCar car = Garage.NewCar(2010);
				car.ServiceBook_ID = Book.Id;
				UserCar.AddCar(car);
				return car;
			}

			/// <summary>
			/// day 0 leaves the date null and any other day is that day of January 2011; km and
			/// price may be null so the grid's fallbacks can be tested.
			/// </summary>
			public TOMaintenanceUser Visit(UserCar car, int position, int? km, int? price, int day = 0)
			{
				return Add(new TOMaintenanceUser { ServiceBook_ID = Book.Id, Maintenance_ID = Visits[position - 1].Id, UserCar_ID = car.Id, MileageKm = km, PriceRub = price,
					Date = day == 0 ? (DateTime?)null : new DateTime(2011, 1, day) });
			}
		}

		[Fact]
		public void CheckNewServiceBook_AttachesTheBookLinkedToTheCar_AndTheBookCanBeFound()
		{
			var garage = new Garage();
			ServiceBook book = AddLinkedBook(garage, "Volvo S60 2.0", 2008, 2012, garage.Manual);
			Add(new SiteConfiguration { Key = "DefaultUserCarImage", Value = "/images/car.png" });
			// A 2015 car, outside the link's 2008–2012 range, still gets the linked book here.
			UserCar car = garage.AddCar(2015);

			WebHost.BeginRequest(null);
			Assert.Equal("Volvo S60 2.0", BookOf(UserCar.GetByID(car.Id)));
			Assert.Equal("Volvo S60 2.0", ServiceBook.GetById(book.Id).Name);
			// With the year left null the link is found; with 2013, outside 2008–2012, it is not.
			Assert.Equal(book.Id, ServiceBook.GetByServiceBookLinkParams(garage.Brand.Id, garage.Model.Id, null, null, garage.Engine.Id, null, garage.Petrol.Id).Id);
			Assert.Null(ServiceBook.GetByServiceBookLinkParams(garage.Brand.Id, garage.Model.Id, 2013, null, garage.Engine.Id, null, garage.Petrol.Id));
			Assert.True(ServiceBook.IsSpecifiedServiceBookExists(garage.Model, garage.Manual, garage.Engine, 2010));
			Assert.Equal("/images/car.png", SiteConfiguration.ServiceBook.DefaultUserCarImage);
		}

		[Fact]
		public void CheckNewServiceBook_MovesOnlyOffAUniversalBook_DroppingTheDataOfTheBookPushedOutOfTheOldSlot()
		{
			var garage = new Garage();
			ServiceBook u10 = AddBook("10000", true, 10000, garage.Petrol), u15 = AddBook("15000", true, 15000, garage.Petrol), u20 = AddBook("20000", true, 20000, garage.Petrol);
			UserCar car = garage.AddCar(2010);
			// Sets the interval on a freshly read car and runs CheckNewServiceBook in a request of
			// its own.
			Action<int> checkAt = intervalKm =>
			{
				WebHost.BeginRequest(null);
				UserCar read = UserCar.GetByID(car.Id);
				read.MaintenancesPriorityKm = intervalKm;
				read.CheckNewServiceBook();
				WebHost.BeginRequest(null);
			};
			// Counts the car's owner entries on one book.
			Func<ServiceBook, int> dataIn = book => LinqHelper.Context.TOMaintenancesUser.Count(m => m.UserCar_ID == car.Id && m.ServiceBook_ID == book.Id);
			checkAt(10000);
			Add(new TOMaintenanceUser { ServiceBook_ID = u10.Id, UserCar_ID = car.Id, PriceRub = 100 });
			// 15000 picks the 15000 book; the 10000 one moves to the old slot and keeps its entry.
			checkAt(15000);
			Add(new TOMaintenanceUser { ServiceBook_ID = u15.Id, UserCar_ID = car.Id, PriceRub = 200 });
			Assert.Equal(new[] { "15000", "10000" }, new[] { UserCar.GetByID(car.Id).ServiceBook.Name, UserCar.GetByID(car.Id).ServiceBookOld.Name });
			Assert.Equal(1, dataIn(u10));

			// 20000 moves 15000 into the old slot and 10000 out of it, so 10000's entry is deleted
			// while 15000's stays.
			checkAt(20000);
			Assert.Equal(new[] { "20000", "15000" }, new[] { UserCar.GetByID(car.Id).ServiceBook.Name, UserCar.GetByID(car.Id).ServiceBookOld.Name });
			Assert.Equal(new[] { 0, 1 }, new[] { dataIn(u10), dataIn(u15) });

			AddLinkedBook(garage, "Своя", 2008, 2012, garage.Manual);
			// Once a book linked to the car exists it replaces the universal one, and 15000's
			// entry goes as that book leaves the old slot.
			checkAt(20000);
			Assert.Equal(new[] { "Своя", "20000" }, new[] { UserCar.GetByID(car.Id).ServiceBook.Name, UserCar.GetByID(car.Id).ServiceBookOld.Name });
			Assert.Equal(0, dataIn(u15));
			// A non-universal book is not swapped for a universal one when the interval changes.
			checkAt(10000);
			Assert.Equal("Своя", UserCar.GetByID(car.Id).ServiceBook.Name);

			Add(new TOMaintenanceUser { ServiceBook_ID = UserCar.GetByID(car.Id).ServiceBook_ID, UserCar_ID = car.Id });
			Add(new TOMaintenanceUser { ServiceBook_ID = u20.Id, UserCar_ID = car.Id });
			WebHost.BeginRequest(null);
			// Deletes the car's entries on every book, current and former.
			UserCar.GetByID(car.Id).DeleteServiceBooksUserCarData();
			Assert.Empty(LinqHelper.Context.TOMaintenancesUser.Where(m => m.UserCar_ID == car.Id));
		}

		[Fact]
		public void Grid_ShowsTheBooksVisitsWithTheOwnersEntriesAndWorks()
		{
			var schedule = new Schedule();
			// An entry at p1: 19500 km, 1500, 10 January, with Масло overridden to ПП.
			TOMaintenanceUser first = schedule.Visit(schedule.Car, 1, 19500, 1500, 10);
			first.WorkDetails.Add(TOWorkDetail.GetWorkDetail(schedule.Oil.Id, "ПП"));
			LinqHelper.Context.SubmitChanges();
			schedule.Visit(schedule.Car, 2, 31000, null, 20);

			WebHost.BeginRequest(null);
			ServiceBook book = ServiceBook.GetById(schedule.Book.Id);
			Assert.Equal(new[] { "Масло", "Фильтр" }, book.RoutineWorks.Select(w => w.Name).OrderBy(n => n).ToArray());
			TORoutineWork oil = book.RoutineWorks.Single(w => w.Name == "Масло"), filter = book.RoutineWorks.Single(w => w.Name == "Фильтр");
			// Page 0 for the car at 30000 km; p1 at 20000 is not in the future and shows the
			// owner's values.
			TOMaintenanceCustom p1 = book.GetMaintancesWithPaging(0, schedule.Car.Id, 30000)[0];
			Assert.Equal(new object[] { "p1", 19500, 1500, new DateTime(2011, 1, 10), false }, new object[] { p1.Name, p1.MileageKm, p1.PriceRub, p1.Date, p1.IsFutureTO });
			TOWorkDetailCustom oilWork = p1.GetWorkDetails(oil, p1.Id).Single();
			// The owner's ПП shows as the markup below with class u, while DefaultValue keeps the
			// book's З.
			Assert.Equal(new object[] { "<span class=\"point gr\">П</span>", "З", "u", true }, new object[] { oilWork.Abbreviation, oilWork.DefaultValue, oilWork.UserClass, oilWork.IsUserWork });
			// DetailId joins the visit, routine work and detail ids as w.{visit}.{work}.{detail}.
			Assert.Equal(string.Format("w.{0}.{1}.{2}", p1.Id, oil.Id, TOWorkDetail.GetWorkDetail(oil.Id, "ПП").Id), oilWork.DetailId);
			TOWorkDetailCustom none = p1.GetWorkDetails(filter, p1.Id).Single();
			// A work the visit has no detail for shows a dash and still carries its routine work
			// id.
			Assert.Equal(new object[] { "—", filter.Id }, new object[] { none.Abbreviation, none.RoutineWorkId });

			// The book's mileage for p1, not the owner's 19500.
			Assert.Equal(20000, TOMaintenance.GetMaintenanceMileage(schedule.Visits[0].Id));
			Assert.Equal(1500, LinqHelper.Context.TOMaintenances.Single(m => m.Id == schedule.Visits[0].Id).GetTOMaintenanceUser(schedule.Car.Id).PriceRub);
			// The last entry is p2 at 31000; the first, below, is p1 at 19500.
			Assert.Equal(31000, TOMaintenanceUser.GetLastMaintenanceByCarId(schedule.Car.Id).MileageKm);
			TOMaintenanceUser firstVisit = TOMaintenanceUser.GetFirstMaintenanceByCarId(schedule.Car.Id);
			// As an expense the entry has category ТО with id -1, its own 19500 km, and the book's
			// 20000 as the mileage group.
			Assert.Equal(new object[] { "p1", "ТО", -1, new DateTime(2011, 1, 10), 19500, 20000, 1500 }, new object[] { firstVisit.ExpenseName, firstVisit.ExpenseCategory,
				firstVisit.ExpenseCategoryID, ((IUserExpense)firstVisit).ExpenseDate, firstVisit.ExpenseMileage, firstVisit.ExpenseMileageGroup, firstVisit.ExpenseTotalPrice });
			// Only p1 has a price; p2's null adds nothing, so the total is 1500.
			Assert.Equal(1500, book.GetTOTotalPrice(schedule.Car.Id));
			// The visit after p4 in grid order is p5.
			Assert.Equal("p5", book.GetNextMaintance(schedule.Visits[3].Id, schedule.Car.Id).Name);
			// p2 is expected: its 30000 km is within the last entry's 31000 plus the 10000
			// interval.
			Assert.Equal(schedule.Visits[1].Id, TOMaintenance.GetLastMaintanceId(book, schedule.Car.Id));
		}

		[Fact]
		public void Grid_PagesNineVisitsBySortMileageAndId_PaddedWithPlaceholders_AndFindsTheNextVisitAndItsPage()
		{
			var schedule = new Schedule();

			WebHost.BeginRequest(null);
			ServiceBook book = ServiceBook.GetById(schedule.Book.Id);
			// Placeholder rows, CssClass emp, show as _; the others as the number after p.
			Func<TOMaintenanceCustom, string> shown = m => m.CssClass == "emp" ? "_" : m.Name.Substring(1);
			Assert.Equal("1 2 3 4 5 6 7 8 9", string.Join(" ", book.GetMaintancesWithPaging(0, schedule.Car.Id).Select(shown)));
			// Page 1 holds p10 and eight placeholders, padding the page to nine.
			Assert.Equal("10 _ _ _ _ _ _ _ _", string.Join(" ", book.GetMaintancesWithPaging(1, schedule.Car.Id, 0, false).Select(shown)));
			// A page past the end is all placeholders.
			Assert.Equal("_ _ _ _ _ _ _ _ _", string.Join(" ", book.GetMaintancesWithPagingReadOnly(2).Select(shown)));

			// Page of the visit after the given one: its zero-based grid index divided by perPage.
			Func<int, int, int> nextPage = (position, perPage) => book.GetNextMaintancePage(schedule.Visits[position - 1].Id, schedule.Car.Id, perPage);
			// After p8 comes p9, index 8, page 8/9 = 0; after p9, p10 at index 9 is page 1; with 3
			// per page p4 at index 3 is page 1; p10 has no next visit and gives 0; with 1 per page
			// p3 at index 2 is page 2.
			Assert.Equal(new[] { 0, 1, 1, 0, 2 }, new[] { nextPage(8, 9), nextPage(9, 9), nextPage(3, 3), nextPage(10, 9), nextPage(2, 1) });
			// perPage 0 divides by zero and throws.
			Assert.Throws<DivideByZeroException>(() => nextPage(1, 0));
			Assert.Equal("p4", book.GetNextMaintance(schedule.Visits[2].Id, schedule.Car.Id).Name);
			// p10 is last, so there is no next visit.
			Assert.Null(book.GetNextMaintance(schedule.Visits[9].Id, schedule.Car.Id));
		}

		[Fact]
		public void Grid_PricesFromTheOwnerThenTheBook_ReadOnlyFromAllOwnersMean_FutureAboveTheMileageGiven()
		{
			var schedule = new Schedule();
			UserCar second = schedule.AddCar(), third = schedule.AddCar();
			// p1 is entered by all three cars at 1000, 1500 and 1600; p2 by second at 0 and by
			// third with no price.
			schedule.Visit(schedule.Car, 1, 20000, 1000);
			schedule.Visit(second, 1, 20100, 1500);
			schedule.Visit(third, 1, null, 1600);
			schedule.Visit(second, 2, null, 0);
			schedule.Visit(third, 2, null, null);

			WebHost.BeginRequest(null);
			ServiceBook book = ServiceBook.GetById(schedule.Book.Id);
			Func<TOMaintenanceCustom, string> shown = m => m.Name + ":" + m.MileageKm + ":" + m.PriceRub + (m.IsFutureTO ? "+" : "");
			// The car's own p1 values; other rows show the book's 2000 and no km. p5 at 50000 is
			// above 30000 and marked future, while p2 at exactly 30000 is not.
			Assert.Equal("p1:20000:1000 p2::2000 p3::2000 p4::2000 p5::2000+", string.Join(" ", book.GetMaintancesWithPaging(0, schedule.Car.Id, 30000).Take(5).Select(shown)));
			// Read-only rows use all owners: p1's price is the mean (1000+1500+1600)/3 = 1366.67,
			// shown as 1367; p3 has no entries and shows no price; every row is marked future.
			Assert.Equal("p1:20000:1367+ p2:30000:+ p3:15000:+", string.Join(" ", book.GetMaintancesWithPagingReadOnly(0).Take(3).Select(shown)));
			Func<int, UserCar, string> ownersView = (position, car) =>
				shown(ServiceBook.GetMaintanceCustom(LinqHelper.Context.TOMaintenances.Single(m => m.Id == schedule.Visits[position - 1].Id), car.Id, 20000, true));
			// At 20000 km second's p1 shows its own values and is not future; third's p2 has no
			// price, so the book's 2000 shows, and its 30000 is above 20000.
			Assert.Equal("p1:20100:1500 p2::2000+", ownersView(1, second) + " " + ownersView(2, third));

			// second's total is 1500 plus 0; a car with no entries totals 0.
			Assert.Equal(1500, book.GetTOTotalPrice(second.Id));
			Assert.Equal(0, book.GetTOTotalPrice(schedule.AddCar().Id));
		}

		[Fact]
		public void LastMaintanceId_IsTheLastBookVisitUpToTheLastOwnersVisitPlusTheInterval_OrUpToTheCarsMileage()
		{
			var schedule = new Schedule();
			UserCar fresh = schedule.AddCar(), early = schedule.AddCar(), unvisited = schedule.AddCar();
			// The car's entries are at 19000 (1 Jan), 9000 (2 Jan) and 30000 (undated).
			schedule.Visit(schedule.Car, 1, 19000, 100, 1);
			schedule.Visit(schedule.Car, 2, 9000, 100, 2);
			schedule.Visit(schedule.Car, 3, 30000, 100);
			UserCar.SetMileage(fresh.Id, 25000);
			UserCar.SetMileage(early.Id, 12000);

			WebHost.BeginRequest(null);
			ServiceBook book = ServiceBook.GetById(schedule.Book.Id);
			// p1 is expected for the car: its 20000 km lies within 19000 plus the 10000 interval,
			// p2's 30000 does not.
			Assert.Equal(schedule.Visits[0].Id, TOMaintenance.GetLastMaintanceId(book, schedule.Car.Id));
			// fresh has no entries; its 25000 km reaches p1's 20000 but not p2's 30000.
			Assert.Equal(schedule.Visits[0].Id, TOMaintenance.GetLastMaintanceId(book, fresh.Id));
			// early's 12000 km is below every visit's mileage, so 0; a car with no mileage, or id
			// 0, also gives 0.
			Assert.Equal(0, TOMaintenance.GetLastMaintanceId(book, early.Id));
			Assert.Equal(0, TOMaintenance.GetLastMaintanceId(book, unvisited.Id));
			Assert.Equal(0, TOMaintenance.GetLastMaintanceId(book, 0));
			// 9000 is taken as first though it is dated a day after the 19000 entry.
			Assert.Equal(9000, TOMaintenanceUser.GetFirstMaintenanceByCarId(schedule.Car.Id).MileageKm);
		}

		/// <summary>
		/// Builds an owner's entry for a book visit, with date, price, km and works, any of which
		/// may be empty.
		/// </summary>
		private static TOMaintenanceCustom Entry(TOMaintenance visit, DateTime? date, int? price, int? km, params TOWorkDetailCustom[] works)
		{
			var entry = new TOMaintenanceCustom { Id = visit.Id, Date = date, PriceRub = price, MileageKm = km };
			entry.WorkDetails.AddRange(works);
			return entry;
		}

		/// <summary>
		/// A work given by routine work and alias; isDefault marks it as the book's default, which
		/// Save treats as no override.
		/// </summary>
		private static TOWorkDetailCustom Work(TORoutineWork work, string alias, bool isDefault = false)
		{
			return new TOWorkDetailCustom(null, null, true) { RoutineWorkId = work.Id, Abbreviation = alias, IsDefaultValue = isDefault };
		}

		/// <summary>
		/// Reads the car's stored entry for the visit in a new request, formatted as
		/// dd.MM:price:km:work=alias with works sorted; null when there is none.
		/// </summary>
		private static string Recorded(Schedule schedule, int position, UserCar car)
		{
			WebHost.BeginRequest(null);
			TOMaintenanceUser entry = LinqHelper.Context.TOMaintenances.Single(m => m.Id == schedule.Visits[position - 1].Id).GetTOMaintenanceUser(car.Id);
			return entry == null ? null : string.Format("{0:dd.MM}:{1}:{2}:{3}", entry.Date, entry.PriceRub, entry.MileageKm,
				string.Join(",", entry.WorkDetails.Select(w => w.RoutineWork.Name + "=" + w.WorkType.Alias).OrderBy(w => w)));
		}

		[Fact]
		public void Save_RecordsTheOwnersVisitAndWorks_ShownInTheGrid_AndWorksCanBeRemoved()
		{
			var schedule = new Schedule();
			TOMaintenance visit = schedule.Visits[0];
			// Save returns true and stores the date, price, km and both works.
			Assert.True(Entry(visit, new DateTime(2011, 3, 5), 1500, 19800, Work(schedule.Oil, "П"), Work(schedule.Filter, "З!")).Save(schedule.Car.Id));
			Assert.Equal("05.03:1500:19800:Масло=П,Фильтр=З!", Recorded(schedule, 1, schedule.Car));

			TOMaintenanceCustom shown = ServiceBook.GetById(schedule.Book.Id).GetMaintancesWithPaging(0, schedule.Car.Id)[0];
			TORoutineWork oil = LinqHelper.Context.TORoutineWorks.Single(w => w.Id == schedule.Oil.Id);
			// The grid shows the owner's П over the book's default З for Масло.
			Assert.Equal("П/З", string.Join(" ", shown.GetWorkDetails(oil, shown.Id).Select(w => w.Abbreviation + "/" + w.DefaultValue)));

			TOMaintenanceUser.RemoveWorkDetails(visit.Id, schedule.Car.Id, TOWorkDetail.GetWorkDetail(schedule.Filter.Id, "З!"));
			Assert.Equal("05.03:1500:19800:Масло=П", Recorded(schedule, 1, schedule.Car));
			// The same removal for another car leaves this car's entry unchanged.
			TOMaintenanceUser.RemoveWorkDetails(visit.Id, schedule.AddCar().Id, TOWorkDetail.GetWorkDetail(schedule.Oil.Id, "П"));
			Assert.Equal("05.03:1500:19800:Масло=П", Recorded(schedule, 1, schedule.Car));
		}

		[Fact]
		public void Save_CreatesARecordOnlyWhenSomethingWasEntered_AndRefusesAnUnknownVisit()
		{
			var schedule = new Schedule();
			// Saves each entry for a new car, so every save starts with no record, and reads back
			// what was stored at p2.
			Func<TOMaintenanceCustom, string> saved = entry =>
			{
				UserCar car = schedule.AddCar();
				Assert.True(entry.Save(car.Id));
				return Recorded(schedule, 2, car);
			};
			TOMaintenance visit = schedule.Visits[1];
			Assert.Null(saved(Entry(visit, null, null, null)));
			// MinValue and zeros count as nothing entered.
			Assert.Null(saved(Entry(visit, DateTime.MinValue, 0, 0)));
			Assert.Equal("07.03:::", saved(Entry(visit, new DateTime(2011, 3, 7), null, null)));
			Assert.Equal(":100::", saved(Entry(visit, null, 100, null)));
			// A price of 0 is kept once a km is given.
			Assert.Equal(":0:30500:", saved(Entry(visit, null, 0, 30500)));
			// The unknown alias ? is stored as К.
			Assert.Equal(":::Масло=К", saved(Entry(visit, null, null, null, Work(schedule.Oil, "?"))));
			// A work marked default is not stored, yet the entry is still created with empty
			// fields.
			Assert.Equal(":::", saved(Entry(visit, null, null, null, Work(schedule.Oil, "П", true))));
			var unknown = new TOMaintenanceCustom { Id = -1, PriceRub = 100 };
			// An id matching no book visit makes Save return false.
			Assert.False(unknown.Save(schedule.Car.Id));
		}

		[Fact]
		public void Save_KeepsStoredValuesForEmptyFields_ReplacesChangedWorks_AndTheDefaultDropsTheOverride()
		{
			var schedule = new Schedule();
			TOMaintenance visit = schedule.Visits[2];
			Entry(visit, new DateTime(2011, 4, 1), 900, 15100, Work(schedule.Oil, "П"), Work(schedule.Filter, "З")).Save(schedule.Car.Id);
			WebHost.BeginRequest(null);
			// Null date and price keep 01.04 and 900; km and Масло's alias are replaced.
			Assert.True(Entry(visit, null, null, 15200, Work(schedule.Oil, "ПП"), Work(schedule.Filter, "З")).Save(schedule.Car.Id));
			Assert.Equal("01.04:900:15200:Масло=ПП,Фильтр=З", Recorded(schedule, 3, schedule.Car));
			// Масло sent as the default drops its override; Фильтр, not sent, stays.
			Assert.True(Entry(visit, null, null, null, Work(schedule.Oil, "ПП", true)).Save(schedule.Car.Id));
			Assert.Equal("01.04:900:15200:Фильтр=З", Recorded(schedule, 3, schedule.Car));
		}

		[Fact]
		public void WorkTypesByAlias_RoutineWorksByName_AndCopiesOfAVisitSharingItsWorks()
		{
			var schedule = new Schedule();
			// Aliases map to ids regardless of case; an unknown alias and the empty string give
			// 1751.
			Assert.Equal(new[] { 1752, 1753, 1836, 4300, 4301, 4301, 1751, 1751 }, new[] { "П", "З", "З!", "ПП", "ПЗ", "пз", "Р", "" }.Select(TOWorkType.GetWorkTypeId).ToArray());
			TOWorkDetail oilCheck = TOWorkDetail.GetWorkDetail(schedule.Oil.Id, "з");
			// Equals with a string compares the detail's alias.
			Assert.Equal(new[] { true, false }, new[] { oilCheck.Equals("З"), oilCheck.Equals("П") });
			// Lower- and upper-case aliases give the same detail row.
			Assert.Equal(oilCheck.Id, TOWorkDetail.GetWorkDetail(schedule.Oil.Id, "З").Id);

			WebHost.BeginRequest(null);
			Assert.Equal(schedule.Oil.Id, TORoutineWork.GetTORoutineWork("масло", "ДВИГАТЕЛЬ", false).Id);
			Assert.Null(TORoutineWork.GetTORoutineWork("Свечи", "Двигатель", false));
			// With create true an unknown work comes back with Id 0 and, as the checks below show,
			// reaches the table only on SubmitChanges.
			Assert.Equal(0, TORoutineWork.GetTORoutineWork("Свечи", "Зажигание", true).Id);
			TOMaintenance visit = LinqHelper.Context.TOMaintenances.Single(m => m.Id == schedule.Visits[4].Id);
			// Copies p5 to 55900 km; the copy is expected to be named ТО-55 with Sort 55 and to
			// share p5's Масло detail.
			visit.Copy(55900);
			Assert.Empty(LinqHelper.Context.TORoutineWorks.Where(w => w.Name == "Свечи"));
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			Assert.Equal("Зажигание", TORoutineWork.GetTORoutineWork("Свечи", "Зажигание", false).Category.Name);
			TOMaintenance copy = LinqHelper.Context.TOMaintenances.Single(m => m.ServiceBook_ID == schedule.Book.Id && m.MileageKm == 55900);
			Assert.Equal(new object[] { "ТО-55", 55, "Масло" }, new object[] { copy.Name, copy.Sort, copy.WorkDetails.Single().RoutineWork.Name });
			// With car id 0, page 1 lists p10 and then the copy, whose Sort 55 follows p10's 3.
			Assert.Equal("p10 ТО-55", string.Join(" ", ServiceBook.GetById(schedule.Book.Id).GetMaintancesWithPaging(1, 0).Take(2).Select(m => m.Name)));
			// Removing the copy's work leaves p5's work in place.
			copy.WorkDetails.Remove(copy.WorkDetails.Single());
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			Assert.Empty(LinqHelper.Context.TOMaintenances.Single(m => m.Id == copy.Id).WorkDetails);
			Assert.Equal("Масло", LinqHelper.Context.TOMaintenances.Single(m => m.Id == visit.Id).WorkDetails.Single().RoutineWork.Name);
		}
	}

	/// <summary>The choice falls back to universal books, so it needs a database of its own.</summary>
	public class ServiceBookChoiceTests : Hosted
	{
		[Fact]
		public void CheckNewServiceBook_MatchesYearAndGearbox_ThenYear_ThenUniversalByIntervalAndFuel_ThenAnyUniversal()
		{
			var garage = new Garage();
			TransmissionType auto = Add(new TransmissionType { Name = "Автомат" });
			// Makes a car of a given year, gearbox and interval and returns the book
			// CheckNewServiceBook gives it.
			Func<int, TransmissionType, int?, string> bookOf = (year, transmission, intervalKm) =>
			{
				UserCar car = garage.NewCar(year);
				car.Transmission_ID = transmission.Id;
				car.MaintenancesPriorityKm = intervalKm;
				UserCar.AddCar(car);
				return BookOf(car);
			};
			// With no books at all the car gets none.
			Assert.Null(bookOf(2010, garage.Manual, null));
			AddBook("Любая", true, 10000, Add(new FuelType { Name = "Дизель" }));
			// A universal diesel book is taken by a petrol car when nothing else exists.
			Assert.Equal("Любая", bookOf(2010, garage.Manual, null));
			AddBook("Бензин 10000", true, 10000, garage.Petrol);
			// Interval 0 still gets the petrol 10000 book; 12000 matches no universal book's
			// interval and falls back to Любая.
			Assert.Equal("Бензин 10000", bookOf(2010, garage.Manual, 0));
			Assert.Equal("Любая", bookOf(2010, garage.Manual, 12000));

			AddLinkedBook(garage, "Механика 2008-2012", 2008, 2012, garage.Manual);
			AddLinkedBook(garage, "Автомат 2010-2016", 2010, 2016, auto);
			// Both year bounds match: 2008 here and 2012 next.
			Assert.Equal("Механика 2008-2012", bookOf(2008, garage.Manual, null));
			Assert.Equal("Механика 2008-2012", bookOf(2012, garage.Manual, null));
			Assert.Equal("Автомат 2010-2016", bookOf(2011, auto, null));
			// 2014 is only in Автомат's range, so it wins despite the gearbox; likewise 2009 with
			// auto is only in Механика's.
			Assert.Equal("Автомат 2010-2016", bookOf(2014, garage.Manual, null));
			Assert.Equal("Механика 2008-2012", bookOf(2009, auto, null));
			// 2020 is outside every link, so the car falls back to the universal petrol book.
			Assert.Equal("Бензин 10000", bookOf(2020, garage.Manual, null));
		}
	}
}
