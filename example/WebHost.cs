// The web host's part, which a web site does for the library: the hosting keys that let
// System.Web run outside a web server, one HttpContext per request (signed-in user, session,
// cache, Server.MapPath) and a fresh stand-in database made from stubs/qp-schema.sql.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Mono.Data.Sqlite;

public static class WebHost
{
	/// <summary>
	/// The site is the program's folder (Server.MapPath("/")), its web.config a copy of the
	/// program's App.config; call before System.Web is touched.
	/// </summary>
	public static void Start()
	{
		AppDomain domain = AppDomain.CurrentDomain;
		string root = domain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		// Mono reads web.config from the site's folder only for an application it hosts.
		domain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
		domain.SetData(".appDomain", "*");
		domain.SetData(".appPath", root);
		domain.SetData(".appVPath", "/");
		domain.SetData(".hostingVirtualPath", "/");
		domain.SetData(".hostingInstallDir", domain.BaseDirectory);
		domain.SetData(".appId", "belvovo");
	}

	/// <summary>
	/// Empties the database of BelvovoConnectionString and lays the stand-in schema into it.
	/// </summary>
	public static void CreateDatabase()
	{
		string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "qp-schema.sql"));
		using (var connection = new SqliteConnection(ConfigurationManager.ConnectionStrings["BelvovoConnectionString"].ConnectionString))
		{
			connection.Open();
			var drops = new List<string>();
			using (var command = new SqliteCommand("SELECT type, name FROM sqlite_master WHERE type IN ('view', 'table') AND name NOT LIKE 'sqlite_%' ORDER BY type DESC", connection))
			using (var reader = command.ExecuteReader())
				while (reader.Read())
					drops.Add("DROP " + reader.GetString(0) + " [" + reader.GetString(1) + "];");
			using (var command = new SqliteCommand(string.Join("\n", drops) + schema, connection))
				command.ExecuteNonQuery();
		}
	}

	/// <summary>
	/// A new request of the given member or company login (null: nobody signed in).
	/// </summary>
	public static HttpContext BeginRequest(string login)
	{
		var context = new HttpContext(new SimpleWorkerRequest("default.aspx", "", TextWriter.Null));
		context.User = new GenericPrincipal(new GenericIdentity(login ?? ""), new string[0]);
		// ASP.NET runs a request's code with the request's user as the thread's principal too.
		Thread.CurrentPrincipal = context.User;
		SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(Guid.NewGuid().ToString(),
			new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
		HttpContext.Current = context;
		return context;
	}
}
