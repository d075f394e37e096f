using System.Collections;
using System.Web;
using DataLayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
	/// <summary>
	/// A fresh stand-in database and an empty application cache for each test class.
	/// </summary>
	public class FreshDatabase
	{
		public FreshDatabase()
		{
			WebHost.Start();
			WebHost.CreateDatabase();
			foreach (DictionaryEntry entry in HttpRuntime.Cache)
				HttpRuntime.Cache.Remove((string)entry.Key);
		}
	}

	/// <summary>
	/// Each test runs in a request of its own, as a page of the site would, with nobody signed in.
	/// </summary>
	public abstract class Hosted : IClassFixture<FreshDatabase>
	{
		protected Hosted()
		{
			WebHost.BeginRequest(null);
		}

		protected static Member AddMember(string login)
		{
			var member = new Member { Login = login, Email = login + "@example.com", Password = "secret", City_ID = 1, ActivationKey = "key" };
			LinqHelper.Context.Members.InsertOnSubmit(member);
			LinqHelper.Context.SubmitChanges();
			return member;
		}
	}
}
