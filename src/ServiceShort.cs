/// <summary>
/// Minimal data holder pairing a service's integer Id with its Title.
/// </summary>
public class ServiceShort
{
	private int _id;
	private string _title;

	public int Id
	{
		get { return _id; }
		set { _id = value; }
	}
	public string Title
	{
		get { return _title; }
		set { _title = value; }
	}
}
