/*
 * Exercises member registration, activation, sign-in and account lookups against the data layer
 * inside a hosted test request. Each test builds its own rows through LinqHelper.Context, then
 * calls WebHost.BeginRequest before the calls under test, passing a login when the code reads
 * Member.CurrentUser and null otherwise. A refused registration throws a ValidationInsertException
 * whose message joins every failed rule, each followed by Environment.NewLine. Activation depends
 * on the ActivationPeriod site setting: CityId inserts it together with the first city, and the
 * account tests pass it through CompanyTests.Setting.
 */
using System;
using System.Linq;
using DataLayer;
using DataLayer.BusinessRules;
using DataLayer.EntitiesBusiness;
using Xunit;

namespace BackEnd.Tests
{
	public class MemberTests : Hosted
	{
		/// <summary>
		/// Returns the id of any existing city. Only on an empty city table does it insert one city
		/// together with an ActivationPeriod of 24, so the setting is added just once, alongside
		/// that first city.
		/// </summary>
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
			// Every member gets the same password and an activation key built from its login, e.g.
			// login ivanov gives key-ivanov, which the tests pass back to ActivateAcount.
			return new Member { Login = login, Email = email, Password = "secret", City_ID = CityId(), ActivationKey = "key-" + login };
		}

		[Fact]
		public void Registration_ThenActivation_AllowsSignInByLoginOrEmail()
		{
			Member.AddMember(NewMember("ivanov", "ivanov@example.com"));

			WebHost.BeginRequest(null);
			// The lookup by login and the sign-in by email match regardless of letter case, while
			// the password does not: "Secret" is refused. Before ActivateAcount, Authenticate
			// returns null even with the right password.
			Assert.Equal("ivanov@example.com", Member.GetMemberByLogin("IVANOV").Email);
			Assert.Null(Member.Authenticate("ivanov", "secret"));
			Member.ActivateAcount("ivanov", "key-ivanov");
			Assert.Equal("ivanov", Member.Authenticate("IVANOV@example.com", "secret").Login);
			Assert.Null(Member.Authenticate("ivanov", "Secret"));
		}

		[Fact]
		public void Registration_IsRefusedWithEveryFailedRule_AndForATakenLogin()
		{
			// The empty login fails both the required rule and the 3 to 20 length rule, and the
			// address fails the email rule. All three messages come in one exception, in this
			// order.
			var bad = Assert.Throws<ValidationInsertException>(() => Member.AddMember(NewMember("", "no-address")));
			Assert.Equal("Login is a required field." + Environment.NewLine + "Login must be between 3 and 20 characters long." + Environment.NewLine
				+ "Email is not a valid email address" + Environment.NewLine, bad.Message);

			WebHost.BeginRequest(null);
			Member.AddMember(NewMember("petrov", "petrov@example.com"));
			WebHost.BeginRequest(null);
			// The same login with a different email fails only the uniqueness rule.
			var taken = Assert.Throws<ValidationInsertException>(() => Member.AddMember(NewMember("petrov", "other@example.com")));
			Assert.Equal("Login must be unique." + Environment.NewLine, taken.Message);
		}
	}

	public class MemberAccountTests : Hosted
	{
		/// <summary>
		/// Makes a new city on each call, so members of this class never rely on an existing one.
		/// It adds the member with key-&lt;login&gt; as its activation key and returns the instance
		/// passed to AddMember, whose Id the tests read afterwards.
		/// </summary>
		private static Member Register(string login)
		{
			var city = new City { Title = "Гомель" };
			LinqHelper.Context.Cities.InsertOnSubmit(city);
			LinqHelper.Context.SubmitChanges();
			var member = new Member { Login = login, Email = login + "@example.com", Password = "secret", City_ID = city.Id, ActivationKey = "key-" + login };
			Member.AddMember(member);
			return member;
		}

		[Fact]
		public void Member_IsUpdatedLookedUpAndSignedIn()
		{
			// A 24-hour activation period, so the ActivateAcount call below falls within it.
			CompanyTests.Setting("ActivationPeriod", "24");
			Member member = Register("sidorov");
			var brand = new CarBrand { Title = "Skoda" };
			LinqHelper.Context.CarBrands.InsertOnSubmit(brand);
			// An album owned by the member, looked up through GetMemberByAlbum further down.
			LinqHelper.Context.Albums.InsertOnSubmit(new Album { Name = "Поездки", User_ID = member.Id });
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			// The member is re-read in a new request and edited there. UpdateMember returns 1
			// here, and the brand is attached as the entity fetched by GetCarBrandByID.
			member = Member.GetMemberByLogin("sidorov");
			member.Name = "Пётр Сидоров";
			member.Avatar = "me.png";
			member.CarBrands.Add(CarBrand.GetCarBrandByID(brand.Id));
			Assert.Equal(1, Member.UpdateMember(member));
			Member.ActivateAcount("sidorov", "key-sidorov");

			// Signed in as sidorov, CurrentUser shows the saved name, Status and
			// ActivationKeyConfirmed both true after activation, the avatar as an upload URL and
			// the single brand.
			WebHost.BeginRequest("sidorov");
			Member current = Member.CurrentUser;
			Assert.Equal(new object[] { "Пётр Сидоров", true, true, "/upload/contents/290/me.png", "Skoda" },
				new object[] { current.Name, current.Status, current.ActivationKeyConfirmed, current.AvatarUrl, current.CarBrands.Single().Title });
			Assert.Equal(member.Id, Member.GetMemberByID(member.Id).Id);
			Assert.Equal("sidorov", Member.GetLoginByID(member.Id));
			// An id 1000 past the member's matches no member, so GetLoginByID gives null and
			// IsExist false. An empty album id gives null from GetMemberByAlbum.
			Assert.Null(Member.GetLoginByID(member.Id + 1000));
			Assert.True(Member.IsExist(member.Id));
			Assert.False(Member.IsExist(member.Id + 1000));
			Assert.Equal("sidorov", Member.GetMemberByAlbum(LinqHelper.Context.Albums.Single(a => a.User_ID == member.Id).Id.ToString()).Login);
			Assert.Null(Member.GetMemberByAlbum(""));
			// Removing the brand from CurrentUser's collection and updating clears the link, which
			// the next request confirms.
			current.CarBrands.Remove(current.CarBrands.Single());
			Member.UpdateMember(current);

			WebHost.BeginRequest("sidorov");
			Assert.Empty(Member.CurrentUser.CarBrands);
			WebHost.BeginRequest(null);
			Assert.Null(Member.CurrentUser);
		}

		[Fact]
		public void Registration_NeedsStatusFalse_ActivationExpires_AccountTypeFollowsType()
		{
			// With an ActivationPeriod of -1, activating straight after registering fails with a
			// plain Exception saying that the activation period has expired.
			CompanyTests.Setting("ActivationPeriod", "-1");
			var active = new Member { Login = "active", Email = "a@example.com", Password = "p", City_ID = 1, ActivationKey = "k", Status = true };
			// A new member whose Status is already true fails only the rule requiring Status to be
			// False.
			Assert.Equal("Status должно равняться False" + Environment.NewLine, Assert.Throws<ValidationInsertException>(() => Member.AddMember(active)).Message);

			WebHost.BeginRequest(null);
			Register("late");
			Assert.Equal("Период активации истек", Assert.Throws<Exception>(() => Member.ActivateAcount("late", "key-late")).Message);
			// The failed activation leaves Status false, and a null Status reads as false here.
			Assert.False(Member.GetMemberByLogin("late").Status.GetValueOrDefault());

			// A Type_ID of null or 1717 maps to Default, and 1718 maps to Pro.
			Assert.Equal(new[] { MemberType.Default, MemberType.Default, MemberType.Pro }, new int?[] { null, 1717, 1718 }.Select(t => new Member { Type_ID = t }.MemberAccountType).ToArray());
		}
	}
}
