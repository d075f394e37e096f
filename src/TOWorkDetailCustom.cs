/*
 * Wraps a maintenance work detail for display. The constructor turns the work type's alias into
 * HTML markup and captures the routine work. Computed properties build a dotted identifier and CSS
 * class names. Without a work detail, the cell text is empty when there is no maintenance Id and a
 * dash when there is one. Callers set IsFutureTO and IsDefaultValue after construction.
 */
using System;

using System.Globalization;
using DataLayer;

public class TOWorkDetailCustom
{
	private int _id;
	private int? _maintanceId;
	private string _abbreviation;
	private bool? _isUserWork;
	private int _routineWorkId;
	private TORoutineWork _routineWork;
	private bool _isFutureTO;
	private string _defaultValue;
	private bool _isDefaultValue;

	#region Constructors

	/// <summary>
	/// maintanceId and isUserWork are stored whether or not workDetail is null.
	/// </summary>
	public TOWorkDetailCustom(TOWorkDetail workDetail, int? maintanceId, bool? isUserWork)
	{
		MaintanceId = maintanceId;
		IsUserWork = isUserWork;

		if (workDetail != null)
		{
			Id = workDetail.Id;

            // The alias comparisons ignore case. Three aliases become spans with class point, and
            // the last two render only their second letter inside a gr span. Any other alias is
            // used as given.
            if( workDetail.WorkType.Alias.Equals( "З!", StringComparison.OrdinalIgnoreCase ) )
            {
                Abbreviation = "<span class=\"point\">З!</span>";
            }
            else if (workDetail.WorkType.Alias.Equals("ПП", StringComparison.OrdinalIgnoreCase))
            {
                Abbreviation = "<span class=\"point gr\">П</span>";
            }
            else if (workDetail.WorkType.Alias.Equals("ПЗ", StringComparison.OrdinalIgnoreCase))
            {
                Abbreviation = "<span class=\"point gr\">З</span>";
            }
            else
            {
                Abbreviation = workDetail.WorkType.Alias;
            }

			RoutineWork = workDetail.RoutineWork;
			// Falls back to 0 when the detail has no routine work, and that 0 also shows up in
			// DetailId.
			RoutineWorkId = (RoutineWork != null) ? RoutineWork.Id : 0;
		}
		else if ( !MaintanceId.HasValue)
		{
			Abbreviation = string.Empty;
			DefaultValue = string.Empty;
		}
		else
		{
			Abbreviation = "—";
			DefaultValue = "—";
		}
	}

	#endregion

	#region Properties

	public int Id
	{
		get { return _id; }
		set { _id = value; }
	}
	public int? MaintanceId
	{
		get { return _maintanceId; }
		set { _maintanceId = value; }
	}
	public string Abbreviation
	{
		get { return _abbreviation; }
		set { _abbreviation = value; }
	}
	public bool? IsUserWork
	{
		get { return _isUserWork; }
		set { _isUserWork = value; }
	}
	public string DetailId
	{
		// For example, MaintanceId 5, RoutineWorkId 12 and Id 40 give w.5.12.40. A null
		// MaintanceId formats as empty, giving w..12.40.
		get { return string.Format(CultureInfo.InvariantCulture, "w.{0}.{1}.{2}", MaintanceId, RoutineWorkId, Id); }
	}
	public int RoutineWorkId
	{
		get { return _routineWorkId; }
		set { _routineWorkId = value; }
	}
	public TORoutineWork RoutineWork
	{
		get { return _routineWork; }
		set { _routineWork= value; }
	}
	public string UserClass
	{
		get
		{
			// IsUserWork true gives "u f" or "u" depending on IsFutureTO. Otherwise the result is
			// "f" or empty, and a null IsUserWork counts as false.
			return ((IsUserWork!=null && (bool)IsUserWork) ? (IsFutureTO? "u f" : "u") : (IsFutureTO ? "f" : string.Empty));
		}
	}
	public bool IsFutureTO
	{
		get { return _isFutureTO; }
		set { _isFutureTO = value; }
	}
	public string DefaultValue
	{
		get { return _defaultValue; }
		set { _defaultValue = value; }
	}
	public bool IsDefaultValue
	{
		get { return _isDefaultValue; }
		set { _isDefaultValue = value; }
	}

	#endregion
}
