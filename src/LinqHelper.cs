using System;
using System.Web;
using DataLayer;

/// <summary>
/// Общий контекст данных: один на веб-запрос, без запроса — один на поток.
/// </summary>
public static class LinqHelper
{
	private const string ContextKey = "LinqHelper.Context";

	[ThreadStatic]
	private static QPDataContext _threadContext;

	public static QPDataContext Context
	{
		get
		{
			HttpContext http = HttpContext.Current;
			if (http == null)
				return _threadContext ?? (_threadContext = new QPDataContext(Db.CreateConnection()));
			QPDataContext context = http.Items[ContextKey] as QPDataContext;
			if (context == null)
				http.Items[ContextKey] = context = new QPDataContext(Db.CreateConnection());
			return context;
		}
	}
}
