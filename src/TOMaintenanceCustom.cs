/*
 * Holds one maintenance entry as edited for a user's car: optional date, price and mileage,
 * display hints and a list of per-work details. GetWorkDetails reduces the details for one routine
 * work to the single item to show, or makes an empty one for the given maintenance id. Save loads
 * the stored maintenance by Id and finds or creates the record tied to the given user car. It then
 * copies over the values that are set and replaces or removes stored work details by routine work
 * id before submitting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;

public class TOMaintenanceCustom
{
    private string name;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    private int? id;
    public int? Id
    {
        get { return id; }
        set { id = value; }
    }

    private int? mileageKm;
    public int? MileageKm
    {
        get { return mileageKm; }
        set { mileageKm = value; }
    }

    private int? priceRub;
    public int? PriceRub
    {
        get { return priceRub; }
        set { priceRub = value; }
    }

    private DateTime? date;
    public DateTime? Date
    {
        get { return date; }
        set { date = value; }
    }

    private string cssClass;
    public string CssClass
    {
        get { return cssClass; }
        set { cssClass = value; }
    }

    private bool isFutureTO;

    public bool IsFutureTO
    {
        get { return isFutureTO; }
        set { isFutureTO = value; }
    }

    public TOMaintenanceCustom()
    {
        WorkDetails = new List<TOWorkDetailCustom>();
        Name = string.Empty;
    }
    
    private List<TOWorkDetailCustom> workDetails;

    public List<TOWorkDetailCustom> WorkDetails
    {
        get { return workDetails; }
        set { workDetails = value; }
    }

    /// <summary>
    /// Always returns a one-item list. Sorting by IsUserWork descending puts the user's own entry
    /// first; its DefaultValue becomes the next entry's abbreviation, or "—" when there is none.
    /// For example, user "A" over standard "B" shows "A" with default "B". A non-user entry is its
    /// own default.
    /// </summary>
    public List<TOWorkDetailCustom> GetWorkDetails(TORoutineWork work, int? maintanceId)
    {
        var result = new List<TOWorkDetailCustom>();
        List<TOWorkDetailCustom> workDetailsResult = 
            WorkDetails.Where(item => item.RoutineWork == work).OrderByDescending(item => item.IsUserWork).ToList();
        
        if (workDetailsResult.Count > 0)
        {
            workDetailsResult[0].IsFutureTO = IsFutureTO;
            workDetailsResult[0].DefaultValue = workDetailsResult[0].IsUserWork == true
                ? (workDetailsResult.Count > 1 ? workDetailsResult[1].Abbreviation : "—")
                : workDetailsResult[0].Abbreviation;
            result.Add(workDetailsResult[0]);
        }
        else
        {
            var workDetailToAdd = new TOWorkDetailCustom(null, maintanceId, false);
            workDetailToAdd.RoutineWorkId = work.Id;
            workDetailToAdd.IsFutureTO = IsFutureTO;
            result.Add(workDetailToAdd);
        }

        return result;
    }

    /// <summary>
    /// Saves the maintenance.
    /// </summary>
    /// <param name="userCar">The user car.</param>
    /// <returns>Bool</returns>
    public bool Save(int userCar)
    {
        var maintenance = 
            LinqHelper.Context.TOMaintenances.Where(item => item.Id == Id).SingleOrDefault();
        
        if (maintenance == null)
        {
            return false;
        }

        var maintenanceUser = maintenance.GetTOMaintenanceUser(userCar);
        if (maintenanceUser == null)
        {
            bool isDataSaved = false;
            // Nothing is stored for a car without a record unless some value is present: a date
            // other than DateTime.MinValue, a positive price or mileage, or any work detail.
            // Otherwise the call reports success without writing.
            if ((Date.HasValue && Date != DateTime.MinValue)
             || (PriceRub.GetValueOrDefault() > 0 || MileageKm.GetValueOrDefault() > 0))
            {
                isDataSaved = true;
            }
            if (!isDataSaved)
            {
                if (WorkDetails.Count > 0)
                    isDataSaved = true;
            }
            if (!isDataSaved)
            {
                return true;
            }

            maintenanceUser = new TOMaintenanceUser();
            maintenanceUser.ServiceBook = maintenance.ServiceBook;
            maintenanceUser.Maintenance = maintenance;
            maintenanceUser.UserCar_ID = userCar;
            // The new record is submitted here and again at the end of the method.
            LinqHelper.Context.SubmitChanges();
        }
        // Null fields leave the stored values as they are, so a partial edit does not wipe earlier
        // data.
        if (Date.HasValue)
            maintenanceUser.Date = Date;
        if (PriceRub.HasValue)
            maintenanceUser.PriceRub = PriceRub;
        if (MileageKm.HasValue)
            maintenanceUser.MileageKm = MileageKm;

        // A snapshot copy, so removing items from maintenanceUser.WorkDetails inside the loop does
        // not change the list being searched. SingleOrDefault below throws if the record holds
        // more than one detail for the same routine work.
        var maintenanceWorkDetails = maintenanceUser.WorkDetails.Select(t => t).ToList();

        foreach (var workDetail in WorkDetails)
        {
            var toDelete = maintenanceWorkDetails.Where(item => item.RoutineWork_ID == workDetail.RoutineWorkId).SingleOrDefault();
            if (toDelete != null)
            {
                if (workDetail.IsDefaultValue)
                {
                    maintenanceUser.WorkDetails.Remove(toDelete);
                    continue;
                }

                if (toDelete.Equals(workDetail.Abbreviation))
                    continue;
                
                maintenanceUser.WorkDetails.Remove(toDelete);

            }
            // Default values are never stored; choosing the default only removes an existing
            // entry.
            if (workDetail.IsDefaultValue)
                continue;
            maintenanceUser.WorkDetails.Add(TOWorkDetail.GetWorkDetail(workDetail.RoutineWorkId, workDetail.Abbreviation));
        }
        LinqHelper.Context.SubmitChanges();
        return true;
    }
}
