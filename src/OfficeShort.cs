/// <summary>
/// A flat data holder for an office summary that carries its own Id along with the Id and title of
/// its company, its location and contact fields, and its schedule text. Every property wraps a
/// backing field with no validation. Id and CompanyId are zero until assigned, and the nullable
/// Priority lets an office have no priority at all.
/// </summary>
public class OfficeShort
{
	private int _id;
	private int _companyId;
	private string _title;
	private string _companyTitle;
	private string _city;
	private string _address;
	private string _phone;
	private string _site;
	private string _email;
	private int? _priority;
	private string _schedule;

	public int Id
	{
		get { return _id; }
		set { _id = value; }
	}
	public int CompanyId
	{
		get { return _companyId; }
		set { _companyId = value; }
	}
	public string Title
	{
		get { return _title; }
		set { _title = value; }
	}
	public string CompanyTitle
	{
		get { return _companyTitle; }
		set { _companyTitle = value; }
	}
	public string City
	{
		get { return _city; }
		set { _city = value; }
	}
	public string Address
	{
		get { return _address; }
		set { _address = value; }
	}
	public string Phone
	{
		get { return _phone; }
		set { _phone = value; }
	}
	public string Site
	{
		get { return _site; }
		set { _site = value; }
	}
	public string Email
	{
		get { return _email; }
		set { _email = value; }
	}
	public int? Priority
	{
		get { return _priority; }
		set { _priority = value; }
	}
	public string Schedule
	{
		get { return _schedule; }
		set { _schedule = value; }
	}
}
