/*
 * Queries and adapts per-car maintenance records, reading through the shared LinqHelper.Context or
 * through a car's service book. Instance members present a record as an IUserExpense, and the
 * period and mileage filters run in memory on the GetExpensesByUserCar result. WorkDetails wraps
 * the link rows so that adding or removing a work detail edits those rows and stamps Modified.
 * OnCreated sets a new record's defaults.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using DataLayer;

[Table(Name = "dbo.CONTENT_319_LIVE")]

public partial class TOMaintenanceUser : IUserExpense
{
	public static void RemoveWorkDetails(int maintenanceId, int userCarId, TOWorkDetail workDetais)
	{
		// SingleOrDefault throws if more than one record matches this maintenance and car; if none
		// matches, the method returns without submitting.
		var tomu = LinqHelper.Context.TOMaintenancesUser.Where(item => item.Maintenance_ID == maintenanceId && item.UserCar_ID == userCarId).SingleOrDefault();
		if (tomu == null) return;
		// Removes through the WorkDetails selector, so its removal callback queues the link row
		// for deletion before SubmitChanges persists it.
		tomu.WorkDetails.Remove(workDetais);
	    LinqHelper.Context.SubmitChanges();
	}

	public static TOMaintenanceUser GetLastMaintenanceByCarId(int userCarId)
	{
		var userCar = UserCar.GetByID(userCarId);
		// Uses the current service book when the car has one set, otherwise the old one; with
		// neither, the method returns null.
		var sb = userCar.ServiceBook_ID.HasValue ? userCar.ServiceBook : userCar.ServiceBookOld;
		if (sb == null) return null;
		// Keeps only dated records with a mileage; the highest mileage wins, so "last" means
		// furthest driven, not latest date.
		var tomu = sb.TOMaintenancesUser.Where(item => item.UserCar_ID == userCarId && item.Date.HasValue && item.MileageKm.HasValue).OrderByDescending(item => item.MileageKm).FirstOrDefault();
		return tomu;
	}

	public static TOMaintenanceUser GetFirstMaintenanceByCarId(int userCarId)
	{
		var userCar = UserCar.GetByID(userCarId);
		var sb = userCar.ServiceBook_ID.HasValue ? userCar.ServiceBook : userCar.ServiceBookOld;
		if (sb == null) return null;
		// Same filter as GetLastMaintenanceByCarId, but the lowest mileage comes first.
		var tomu = sb.TOMaintenancesUser.Where(item => item.UserCar_ID == userCarId && item.Date.HasValue && item.MileageKm.HasValue).OrderBy(item => item.MileageKm).FirstOrDefault();
		return tomu;
	}

	public static System.Collections.Generic.List<IUserExpense> GetExpensesByUserCar(int userCarId)
	{
		// Only records with a maintenance, a date, a mileage and a price, so every expense getter
		// can be read on the result.
		System.Collections.Generic.List<IUserExpense> res = LinqHelper.Context.TOMaintenancesUser.Where(item => item.UserCar_ID == userCarId && item.Maintenance_ID.HasValue && item.Date.HasValue && item.MileageKm.HasValue && item.PriceRub.HasValue).ToList<IUserExpense>();
		return res;
	}
	public static System.Collections.Generic.List<IUserExpense> GetExpensesByPeriod(int userCarId, DateTime startDate, DateTime endDate)
	{
		// Both bounds are inclusive.
		System.Collections.Generic.List<IUserExpense> res = GetExpensesByUserCar(userCarId).Where(item => item.ExpenseDate >= startDate && item.ExpenseDate <= endDate).ToList();
		return res;
	}
	public static System.Collections.Generic.List<IUserExpense> GetExpensesByMileage(int userCarId, int start, int end)
	{
		System.Collections.Generic.List<IUserExpense> res = GetExpensesByUserCar(userCarId).Where(item => item.ExpenseMileage >= start && item.ExpenseMileage <= end).ToList();
		return res;
	}

	public string ExpenseName
	{
		get { return Maintenance.Name; }
	}

	public string ExpenseCategory
	{
		get { return "ТО"; }
	}

	public int ExpenseCategoryID
	{
		get { return -1; }
	}

	DateTime IUserExpense.ExpenseDate
	{
		get { return Date.Value; }
	}

	public int ExpenseMileage
	{
		get { return MileageKm.Value; }
	}

	public int ExpenseMileageGroup
	{
		// Rounds the mileage up to a multiple of 10000: 23500 gives 20000 + 10000 = 30000, while
		// 20000 stays 20000 and 0 stays 0.
		get { return 10000 * ((MileageKm.Value / 10000) + ((MileageKm.Value % 10000) > 0 ? 1 : 0)); }
	}

	public int ExpenseTotalPrice
	{
		get { return PriceRub.Value; }
	}

	private ListSelector<MaintenanceUserToWorkDetail, TOWorkDetail> _WorkDetails = null;
	public ListSelector<MaintenanceUserToWorkDetail, TOWorkDetail> WorkDetails
	{
		get
		{
			// Built on first access and reused afterwards.
			if (_WorkDetails == null)
				_WorkDetails = MaintenanceUserToWorkDetails.GetNewBindingList().AsListSelector<MaintenanceUserToWorkDetail, TOWorkDetail>(od => od.TOWorkDetail,
															(ods, p) => 
															{
																var c = from od in ods where (od.TOWorkDetail_ID == p.Id) select od;
																// Adds a link only when none exists for this work
																// detail, so adding the same detail twice has no
																// effect.
																if (c.Count() == 0)
																{
																	Modified = DateTime.Now;
																	ods.Add(new MaintenanceUserToWorkDetail { TOMaintenanceUser_ID = this.Id, TOWorkDetail = p });
																}
															},
															(ods, p) => 
															{
																var c = from od in ods where (od.TOWorkDetail_ID == p.Id) select od;
																// Queues the link row for deletion, records the
																// removal, then drops it from the binding list;
																// Single throws if two links point to the same work
																// detail.
																if (c.Count() > 0)
																{
																	Modified = DateTime.Now;
																	var od = c.Single();
																	LinqHelper.Context.MaintenanceUserToWorkDetails.DeleteOnSubmit(od);
																	od.SaveRemovingInstruction();
																	ods.Remove(od);
																}
															});
			return _WorkDetails;
		}
	}

	public string[] WorkDetailsIDs
	{
		get { return WorkDetails.Select(n => n.Id.ToString()).ToArray(); }
	}

	public string WorkDetailsString
	{
		// Joins ids with commas, e.g. "3,7"; gives an empty string when there are no work details.
		get { return string.Join(",", WorkDetailsIDs); }
	}

	partial void OnLoaded()
	{
		
	}

	partial void OnCreated()
	{
		_Visible = true;
		_Archive = false;
	    _StatusTypeId = Common.Consts.WephSiteStatusId;
	    // Looks the status up in the shared context during construction; Single throws if no
	    // status type has that id.
	    _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
	}
}
