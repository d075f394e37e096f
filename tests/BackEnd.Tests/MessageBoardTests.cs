/*
 * Exercises the message board: posting ads into categories, listing and reading them, owner-only
 * update and delete along with photo rows and files, and queries over the category tree. The
 * constructor seeds a two-level category tree once per database into static fields. It has one top
 * level with two visible children and one hidden child. WebHost.BeginRequest with a login sets who
 * is acting, which the ownership checks depend on.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using Common.Exceptions;
using DataLayer;
using Xunit;

namespace BackEnd.Tests
{
	public class MessageBoardTests : Hosted
	{
		/// <summary>
		/// These are static so that later test instances, whose constructor returns early, still
		/// see the categories from the first run.
		/// </summary>
		private static MessageBoardCategory cars, sale, buy;

		public MessageBoardTests()
		{
			// Each test builds a new instance, but the categories are inserted into the shared
			// database only once.
			if (LinqHelper.Context.MessageBoardCategories.Any())
				return;
			cars = AddCategory("Авто", null);
			sale = AddCategory("Продажа", cars);
			buy = AddCategory("Покупка", cars);
			// The hidden child is also under the top level and must not show up in the category
			// listings below.
			AddCategory("Скрытая", cars).Visible = false;
			LinqHelper.Context.SubmitChanges();
		}

		private static MessageBoardCategory AddCategory(string title, MessageBoardCategory parent)
		{
			var category = new MessageBoardCategory { Title = title, Parent_ID = parent == null ? (int?)null : parent.Id };
			LinqHelper.Context.MessageBoardCategories.InsertOnSubmit(category);
			LinqHelper.Context.SubmitChanges();
			return category;
		}

		private static MessageBoard AddAd(Member owner, string title)
		{
			// Ads from this helper always go into the sale category, a second-level one.
			var ad = new MessageBoard { Title = title, UserOrCompany = owner.Id, MessageCategory_ID = sale.Id };
			MessageBoard.Add(ad);
			return ad;
		}

		[Fact]
		public void Ads_GoToSecondLevelCategories_AreListedNewestFirst_AndReadInFull()
		{
			Member ivan = AddMember("ivan");
			var city = new City { Title = "Минск" };
			var brand = new CarBrand { Title = "Volvo" };
			var fuel = new FuelType { Name = "Бензин" };
			var gear = new TransmissionType { Name = "МКПП" };
			LinqHelper.Context.Cities.InsertOnSubmit(city);
			LinqHelper.Context.CarBrands.InsertOnSubmit(brand);
			LinqHelper.Context.FuelTypes.InsertOnSubmit(fuel);
			LinqHelper.Context.TransmissionTypes.InsertOnSubmit(gear);
			LinqHelper.Context.SubmitChanges();
			AddAd(ivan, "Старое");
			// Every field is filled in, so GetOne can be checked for each derived value.
			var volvo = new MessageBoard { Title = "Продам Volvo", Description = "Почти новая", UserOrCompany = ivan.Id, MessageCategory_ID = sale.Id, City_ID = city.Id, Phone = "123",
				Brand_ID = brand.Id, Model = "S60", FuelType_ID = fuel.Id, TransmissionType_ID = gear.Id, Price = 9000, Year = 2005, EngineVolume = 1600, EnginePower = 100, Kilometers = 150000 };
			MessageBoard.Add(volvo);
			// An ad without an owner is accepted and is later listed with a null User.
			MessageBoard.Add(new MessageBoard { Title = "Без владельца", MessageCategory_ID = buy.Id });
			WebHost.BeginRequest(null);
			// Ads must go into a second-level category: the top-level one is rejected with
			// BusinessLogicException.
			Assert.Throws<BusinessLogicException>(() => MessageBoard.Add(new MessageBoard { Title = "Первый уровень", MessageCategory_ID = cars.Id }));
			WebHost.BeginRequest(null);
			// A category id that does not exist fails with InvalidOperationException.
			Assert.Throws<InvalidOperationException>(() => MessageBoard.Add(new MessageBoard { Title = "Нет раздела", MessageCategory_ID = -5 }));

			WebHost.BeginRequest(null);
			MessageBoard.MessageData[] listed = MessageBoard.GetAll().ToArray();
			Assert.Null(listed.Single(m => m.Title == "Без владельца").User);
			// The shared database may hold other tests' ads, so only this member's ads are kept.
			// They come newest first.
			MessageBoard.MessageData[] all = listed.Where(m => m.User != null && m.User.Id == ivan.Id).ToArray();
			Assert.Equal(new[] { "Продам Volvo", "Старое" }, all.Select(m => m.Title).ToArray());
			// FirstCategory is the parent of the ad's category, and SecondCategory is the category
			// itself. Body comes from Description.
			Assert.Equal(new[] { "Авто", "Продажа", "Минск", "Почти новая" }, new[] { all[0].FirstCategory.Title, all[0].SecondCategory.Title, all[0].City.Title, all[0].Body });
			MessageBoard.MessageData one = MessageBoard.GetOne(volvo.Id);
			// Engine joins volume, power and fuel name: 1600 and 100 with the stored fuel give
			// "1600 куб.см. 100 л.с. Бензин".
			Assert.Equal(new object[] { "1600 куб.см. 100 л.с. Бензин", "МКПП", "Volvo", "S60", 9000, 2005, 150000, "123", ivan.Id },
				new object[] { one.Engine, one.KPP, one.Brand, one.Model, one.Price, one.Year, one.Kilometers, one.Phone, one.User.Id });
			Assert.Empty(one.Photos);
			Assert.Null(MessageBoard.GetOne(0));
			// Asking for the latest 1 ad of the member returns only the newest.
			Assert.Equal(new[] { "Продам Volvo" }, MessageBoard.GetLastAddedMessageMajorDataByUserId(1, ivan.Id).Select(m => m.Title).ToArray());
		}

		[Fact]
		public void OnlyTheOwner_GetsUpdatesAndDeletesAnAd_WithItsPhotosAndTheirFiles()
		{
			Member petr = AddMember("petr");
			AddMember("olga");
			MessageBoard ad = AddAd(petr, "Продам шины");
			var photo = new MessageBoardPhoto { Original = "a.jpg", Preview_208_290 = "a_208.jpg", Preview_47_70 = "a_47.jpg", Message_ID = ad.Id };
			var other = new MessageBoardPhoto { Original = "b.jpg", Preview_208_290 = "b_208.jpg", Preview_47_70 = "b_47.jpg", Message_ID = ad.Id };
			LinqHelper.Context.MessageBoardPhotos.InsertAllOnSubmit(new[] { photo, other });
			LinqHelper.Context.SubmitChanges();
			// Maps the six virtual photo paths to disk files. They are created empty so that their
			// deletion can be observed.
			string[] files = new[] { photo.Path_Original, photo.Path_208_290, photo.Path_47_70, other.Path_Original, other.Path_208_290, other.Path_47_70 }
				.Select(p => HttpContext.Current.Server.MapPath(p)).ToArray();
			// Photo files live in a folder named after the ad id.
			Assert.Equal("/Images/MessageBoard/" + ad.Id + "/a_47.jpg", photo.Path_47_70);
			foreach (string file in files)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				File.WriteAllText(file, "");
			}

			// Another member gets null from GetByUser, and that member's Delete leaves the ad in
			// place, as the reads below show.
			WebHost.BeginRequest("olga");
			Assert.Null(MessageBoard.GetByUser(ad.Id, "olga"));
			MessageBoard.Delete(ad.Id);
			WebHost.BeginRequest("petr");
			MessageBoard mine = MessageBoard.GetByUser(ad.Id, "petr");
			mine.Price = 100;
			MessageBoard.Update(mine);
			// Deleting one photo removes its row and its three files and keeps the other photo's.
			MessageBoardPhoto.DeletePhoto(photo.Id);

			WebHost.BeginRequest("petr");
			Assert.Equal(100, MessageBoard.GetOne(ad.Id).Price);
			Assert.Equal(new[] { other.Id }, MessageBoard.GetOne(ad.Id).Photos.Select(p => p.Id).ToArray());
			// The order follows files: the three of the deleted photo, then the three of the kept
			// one.
			Assert.Equal(new[] { false, false, false, true, true, true }, files.Select(File.Exists).ToArray());
			// The owner's delete also removes the remaining photo rows and their files.
			MessageBoard.Delete(ad.Id);

			WebHost.BeginRequest(null);
			Assert.Null(MessageBoard.GetOne(ad.Id));
			Assert.False(LinqHelper.Context.MessageBoardPhotos.Any(p => p.Message_ID == ad.Id));
			Assert.False(files.Any(File.Exists));
		}

		[Fact]
		public void Categories_FirstLevel_ChildrenOnTheFrontEnd_AndTheSecondLevelOfAnyCategory()
		{
			// Only categories without a parent count as first level.
			Assert.Equal(new[] { "Авто" }, MessageBoardCategory.GetFirstLevel().Select(c => c.Title).ToArray());
			// The hidden child is left out, and the order is insertion order rather than
			// alphabetical.
			Assert.Equal(new[] { "Продажа", "Покупка" }, MessageBoardCategory.GetByParent(cars.Id).Select(c => c.Title).ToArray());
			Assert.Equal(new[] { "Продажа", "Покупка" }, MessageBoardCategory.GetSecondLevel(cars.Id).Select(c => c.Title).ToArray());
			// Given a second-level category, GetSecondLevel returns just that category.
			Assert.Equal(new[] { "Покупка" }, MessageBoardCategory.GetSecondLevel(buy.Id).Select(c => c.Title).ToArray());
			// Id 0 gives null, while an unknown id gives an empty result.
			Assert.Null(MessageBoardCategory.GetSecondLevel(0));
			Assert.Empty(MessageBoardCategory.GetSecondLevel(buy.Id + 100));
		}
	}
}
