/*
 * A plain data holder for one office's location and contact details, plus a string-to-string
 * dictionary of services. Every property is a get/set over its backing field, with no checks.
 */
using System.Collections.Generic;

public class OfficeData
{
	private string _city;
	private string _title;
	private string _address;
	private string _phone;
	private string _site;
	private string _email;
	private string _worktime;
	/// <summary>
	/// Stays null until a caller assigns it, because the class never creates the dictionary itself.
	/// </summary>
	private Dictionary<string, string> _services;

	public string City
	{
		get { return _city; }
		set { _city = value; }
	}
	public string Title
	{
		get { return _title; }
		set { _title = value; }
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
	/// <summary>
	/// Note that WorkHours is stored in the _worktime field.
	/// </summary>
	public string WorkHours
	{
		get { return _worktime; }
		set { _worktime = value; }
	}
	public Dictionary<string, string> Services
	{
		get { return _services; }
		set { _services = value; }
	}
}
