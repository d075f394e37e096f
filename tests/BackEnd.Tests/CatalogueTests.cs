/*
 * Seeds brands, models, colours, fuel types, engines and service-book year ranges through the
 * shared LinqHelper.Context, then checks that the catalogue lookups read back what was stored.
 * Each test does its inserts with the helpers below. It then calls WebHost.BeginRequest(null), so
 * the lookups run in a request of their own with nobody signed in. All tests of the class share
 * one database, so the brand list is narrowed to this test's brands before it is compared.
 */
using System;
using System.Linq;
using DataLayer;
using QPModel.Data;
using Xunit;

namespace BackEnd.Tests
{
	public class CatalogueTests : Hosted
	{
		/// <summary>
		/// Submits straight after inserting, so the returned entity already carries the Id that the
		/// next insert refers to.
		/// </summary>
		private static T Add<T>(T entity) where T : class
		{
			LinqHelper.Context.GetTable<T>().InsertOnSubmit(entity);
			LinqHelper.Context.SubmitChanges();
			return entity;
		}

		/// <summary>
		/// The brand is submitted on its own first because every model row needs brand.Id as its
		/// CarBrand_ID. The models are then stored in one batch.
		/// </summary>
		private static CarBrand AddBrand(string title, params string[] models)
		{
			var brand = Add(new CarBrand { Title = title });
			foreach (string model in models)
				LinqHelper.Context.CarModels.InsertOnSubmit(new CarModel { Name = model, CarBrand_ID = brand.Id });
			LinqHelper.Context.SubmitChanges();
			return brand;
		}

		/// <summary>
		/// A null fuel leaves FuelType_ID null. The link to the model goes through the engine's
		/// CarModel collection after the insert, and the second submit stores that link.
		/// </summary>
		private static Engine AddEngine(CarModel model, int? capacity, int power, FuelType fuel)
		{
			var engine = Add(new Engine { CapacityMl = capacity, PowerHp = power, FuelType_ID = fuel == null ? (int?)null : fuel.Id });
			engine.CarModel.Add(model);
			LinqHelper.Context.SubmitChanges();
			return engine;
		}

		[Fact]
		public void Catalogue_ListsBrandsByTitle_AndModelsOfOneBrandByName()
		{
			CarBrand volvo = AddBrand("Volvo", "XC90", "S60");
			AddBrand("Audi", "A4");
			// This change to a tracked brand is stored by the SubmitChanges after the colours.
			volvo.Photo = "volvo.png";
			Add(new CarColor { Color = "Синий" });
			int red = Add(new CarColor { Color = "Красный" }).Id;
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			// Other tests of this class add brands of their own, so only these two titles are
			// kept. The expected order shows that the list is sorted by title, not by insertion.
			Assert.Equal(new[] { "Audi", "Volvo" }, CarBrand.GetCarBrands().Select(b => b.Title).Where(t => t == "Audi" || t == "Volvo").ToArray());
			// The second model inserted sorts first by name and comes back first.
			Assert.Equal(new[] { "S60", "XC90" }, Model.GetCarModelsByBrandID(volvo.Id).Select(m => m.Name).ToArray());
			Assert.Equal("Volvo", CarBrand.GetCarBrandByID(volvo.Id).Title);
			// The expected URL is the stored file name appended to a fixed upload folder path.
			Assert.Equal("/upload/contents/288/volvo.png", CarBrand.GetCarBrandByID(volvo.Id).PhotoUrl);
			Assert.Equal(new[] { "Красный", "Синий" }, CarColor.GetCarColors().Select(c => c.Color).ToArray());
			Assert.Equal("Красный", CarColor.GetCarColorByID(red).Color);
		}

		[Fact]
		public void Engines_OfAModel_NarrowByCapacityPowerAndFuel_UnknownModelOrIncompleteEngineThrows()
		{
			CarBrand brand = AddBrand("Ford", "Focus");
			CarModel focus = LinqHelper.Context.CarModels.Single(m => m.CarBrand_ID == brand.Id);
			FuelType petrol = Add(new FuelType { Name = "Бензин" }), diesel = Add(new FuelType { Name = "Дизель" });
			// The engines are chosen so that each narrowing step leaves a known set: capacities
			// {1596, 1999}; at 1596, powers {100, 115}; at 1596 and 115, two engines, one per
			// fuel. The fuel then picks exactly one.
			AddEngine(focus, 1596, 100, petrol);
			AddEngine(focus, 1596, 115, petrol);
			AddEngine(focus, 1596, 115, diesel);
			AddEngine(focus, 1999, 145, petrol);

			WebHost.BeginRequest(null);
			Assert.Equal("Focus", Model.GetCarModelsByID(focus.Id).Name);
			// 1596 appears once although three engines have it, so the capacities are distinct.
			// They are ordered here because the return order is not asserted.
			Assert.Equal(new int?[] { 1596, 1999 }, Engine.GetCapacitiesByModelId(focus.Id).OrderBy(c => c).ToArray());
			Assert.Equal(new int?[] { 100, 115 }, Engine.GetPowersByModelIdAndCapacity(focus.Id, 1596).OrderBy(p => p).ToArray());
			Assert.Equal(2, Engine.GetEnginesByModelIdAndCapacityAndPower(focus.Id, 1596, 115).Count);
			Engine engine = Engine.GetEngineByModelIdAndCapacityAndPowerAndFuel(focus.Id, 1596, 115, diesel.Id);
			// 1596 ml prints as "1.6 л", which is litres rounded to one decimal, followed by the
			// power and the fuel name.
			Assert.Equal("1.6 л (115 лс), Дизель", engine.ToString());
			// GetCapacities is not tied to a model. Only two values are expected because no other
			// test of this class adds engines.
			Assert.Equal(new int?[] { 1596, 1999 }, Engine.GetCapacities().OrderBy(c => c).ToArray());
			// The exceptions pinned here: an unknown model id gives NullReferenceException; an
			// engine with no capacity gives InvalidOperationException on ToString; one with no
			// fuel gives NullReferenceException.
			Assert.Throws<NullReferenceException>(() => Engine.GetCapacitiesByModelId(-1));
			Assert.Throws<InvalidOperationException>(() => new Engine { PowerHp = 1 }.ToString());
			Assert.Throws<NullReferenceException>(() => new Engine { CapacityMl = 1000 }.ToString());
		}

		[Fact]
		public void ModelYears_RunFromFirstStartToLastEnd_OrToThisYear_NoneWithoutStart()
		{
			CarBrand brand = AddBrand("Opel", "Astra", "Corsa", "Vectra");
			// Sorted by name, so the models at indexes 0, 1 and 2 are the brand's models in name
			// order.
			CarModel[] models = LinqHelper.Context.CarModels.Where(m => m.CarBrand_ID == brand.Id).OrderBy(m => m.Name).ToArray();
			// The first model has two overlapping ranges, 2004–2006 and 2002–2005. Its years run
			// from the earliest start to the latest end, giving 2002..2006.
			Add(new ServiceBookLink { CarBrand_ID = brand.Id, CarModel_ID = models[0].Id, StartYear = 2004, EndYear = 2006 });
			Add(new ServiceBookLink { CarBrand_ID = brand.Id, CarModel_ID = models[0].Id, StartYear = 2002, EndYear = 2005 });
			// An open range with no EndYear, together with the 2006–2015 range, makes the second
			// model run from 2006 up to the current year.
			Add(new ServiceBookLink { CarBrand_ID = brand.Id, CarModel_ID = models[1].Id, StartYear = DateTime.Now.Year - 1 });
			Add(new ServiceBookLink { CarBrand_ID = brand.Id, CarModel_ID = models[1].Id, StartYear = 2006, EndYear = 2015 });
			// A range with an end year but no start yields no years at all.
			Add(new ServiceBookLink { CarBrand_ID = brand.Id, CarModel_ID = models[2].Id, EndYear = 2000 });

			WebHost.BeginRequest(null);
			Assert.Equal(new[] { 2002, 2003, 2004, 2005, 2006 }, Model.GetYearsByModel(models[0].Id).Keys.ToArray());
			// Each year key maps to that year as text.
			Assert.Equal("2003", Model.GetYearsByModel(models[0].Id)[2003]);
			// Range(2006, now − 2005) ends exactly at the current year, because the count includes
			// 2006 itself.
			Assert.Equal(Enumerable.Range(2006, DateTime.Now.Year - 2005), Model.GetYearsByModel(models[1].Id).Keys);
			Assert.Empty(Model.GetYearsByModel(models[2].Id));
		}
	}
}
