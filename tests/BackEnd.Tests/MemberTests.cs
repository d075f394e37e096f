using System;
using System.Linq;
using DataLayer;
using DataLayer.BusinessRules;
using Xunit;

namespace BackEnd.Tests
{
	public class MemberTests : Hosted
	{
		private static int CityId()
		{
			City city = LinqHelper.Context.Cities.FirstOrDefault();
			if (city != null)
				return city.Id;
			city = new City { Title = "Минск" };
			LinqHelper.Context.Cities.InsertOnSubmit(city);
			LinqHelper.Context.SiteConfigurations.InsertOnSubmit(new SiteConfiguration { Key = "ActivationPeriod", Value = "24" });
			LinqHelper.Context.SubmitChanges();
			return city.Id;
		}

		private static Member NewMember(string login, string email)
		{
			return new Member { Login = login, Email = email, Password = "secret", City_ID = CityId(), ActivationKey = "key-" + login };
		}

		[Fact]
		public void Registration_ThenActivation_AllowsSignInByLoginOrEmail()
		{
			Member.AddMember(NewMember("ivanov", "ivanov@example.com"));

			WebHost.BeginRequest(null);
			Assert.Equal("ivanov@example.com", Member.GetMemberByLogin("IVANOV").Email);
			Assert.Null(Member.Authenticate("ivanov", "secret"));
			Member.ActivateAcount("ivanov", "key-ivanov");
			Assert.Equal("ivanov", Member.Authenticate("IVANOV@example.com", "secret").Login);
			Assert.Null(Member.Authenticate("ivanov", "Secret"));
		}

		[Fact]
		public void Registration_IsRefusedWithEveryFailedRule_AndForATakenLogin()
		{
			var bad = Assert.Throws<ValidationInsertException>(() => Member.AddMember(NewMember("", "no-address")));
			Assert.Equal("Login is a required field." + Environment.NewLine + "Login must be between 3 and 20 characters long." + Environment.NewLine
				+ "Email is not a valid email address" + Environment.NewLine, bad.Message);

			WebHost.BeginRequest(null);
			Member.AddMember(NewMember("petrov", "petrov@example.com"));
			WebHost.BeginRequest(null);
			var taken = Assert.Throws<ValidationInsertException>(() => Member.AddMember(NewMember("petrov", "other@example.com")));
			Assert.Equal("Login must be unique." + Environment.NewLine, taken.Message);
		}
	}
}
