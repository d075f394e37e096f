using System.Linq;

public static class StatusTypeHelper
{
	/// <summary>
	/// Статус 119 "Published", который получают новые элементы.
	/// </summary>
	public static StatusType Published
	{
		get { return LinqHelper.Context.StatusTypes.Single(n => n.Id == Common.Consts.WephSiteStatusId); }
	}
}
