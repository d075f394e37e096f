using System;
using System.Linq;
using DataLayer;
using Xunit;

namespace BackEnd.Tests
{
	public class CatalogueTests : Hosted
	{
		private static CarBrand AddBrand(string title, params string[] models)
		{
			var brand = new CarBrand { Title = title };
			LinqHelper.Context.CarBrands.InsertOnSubmit(brand);
			LinqHelper.Context.SubmitChanges();
			foreach (string model in models)
				LinqHelper.Context.CarModels.InsertOnSubmit(new CarModel { Name = model, CarBrand_ID = brand.Id });
			LinqHelper.Context.SubmitChanges();
			return brand;
		}

		[Fact]
		public void Catalogue_ListsBrandsByTitle_AndModelsOfOneBrandByName()
		{
			CarBrand volvo = AddBrand("Volvo", "XC90", "S60");
			AddBrand("Audi", "A4");

			WebHost.BeginRequest(null);
			Assert.Equal(new[] { "Audi", "Volvo" }, CarBrand.GetCarBrands().Select(b => b.Title).ToArray());
			Assert.Equal(new[] { "S60", "XC90" }, Model.GetCarModelsByBrandID(volvo.Id).Select(m => m.Name).ToArray());
			Assert.Equal("Volvo", CarBrand.GetCarBrandByID(volvo.Id).Title);
		}
	}
}
