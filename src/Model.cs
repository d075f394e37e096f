using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EntitiesBusiness;
using DataLayer;

public class Model : BaseEntity
{
	#region Methods
    /// <summary>
    /// Only models passing the ForFrontEnd filter are returned, sorted by name.
    /// </summary>
    public static List<CarModel> GetCarModelsByBrandID(int brand_id)
    {
        return LinqHelper.Context.CarModels.ForFrontEnd().Where(cm => cm.CarBrand_ID == brand_id).OrderBy(cm=>cm.Name).ToList();
    }

    public static CarModel GetCarModelsByID(int id)
    {
        // Throws if the filtered query finds more than one model with this id.
        return LinqHelper.Context.CarModels.ForFrontEnd().Where(cm => cm.Id == id).SingleOrDefault();
    }

    /// <summary>
    /// Builds a year list from the earliest start year to the latest end year over the model's
    /// service book links; keys and values are the same year.
    /// </summary>
    public static Dictionary<int, string> GetYearsByModel(int modelID)
    {
        var result = new Dictionary<int, string>();
        var startYear = (from x in LinqHelper.Context.CarModels where x.Id == modelID from y in x.ServiceBookLinks where y.StartYear != null select y.StartYear).Min();
        var endYear = (from x in LinqHelper.Context.CarModels where x.Id == modelID from y in x.ServiceBookLinks select y.EndYear ?? (int?)DateTime.Now.Year).Max();

        // With no start year at all, the result stays empty.
        if (startYear!= null)
        {
            // A link with no end year is still produced, so it runs to the current year; start 2015
            // and no end in 2018 gives 2015 to 2018, even beside a link that ended in 2016.
            var startInt = endYear != null ? (int)endYear : DateTime.Now.Year;
            for (int i = (int)startYear; i <= startInt; i++)
            {
                result.Add(i,i.ToString());
            }
        }
        
        return result;
    }

	#endregion
}
