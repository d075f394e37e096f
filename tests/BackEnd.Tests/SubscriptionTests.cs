/*
 * Checks the mailing queue. Mailings are inserted with dates relative to the current time, and
 * their content and recipients are linked through the navigation collections. A new request is
 * begun before GetSubscriptionQueue is read. The first test follows one due mailing through its id
 * strings, linked items, link removal and marking as sent. The second checks which mailings count
 * as due and how the paged overload reports the total.
 */
using System;
using System.Linq;
using DataLayer;
using Xunit;

namespace BackEnd.Tests
{
	public class SubscriptionTests : Hosted
	{
		/// <summary>
		/// Inserts and submits any mapped entity and returns it, so its generated Id can be used at
		/// once, as for the city below.
		/// </summary>
		private static T Add<T>(T entity) where T : class
		{
			LinqHelper.Context.GetTable<T>().InsertOnSubmit(entity);
			LinqHelper.Context.SubmitChanges();
			return entity;
		}

		/// <summary>
		/// hoursFromNow is added to the current time: -1 makes a mailing due an hour ago, and 5
		/// schedules it five hours ahead. A null sent leaves SubscriptionSended unset.
		/// </summary>
		private static Subscription Mailing(string title, int hoursFromNow, bool? sent = null)
		{
			return Add(new Subscription { Title = title, SubscriptionText = "Текст", SubscribeDate = DateTime.Now.AddHours(hoursFromNow), SubscriptionSended = sent });
		}

		[Fact]
		public void Queue_GivesDueMailingsWithTheirContentAndRecipients()
		{
			Subscription mailing = Mailing("Новости недели", -1);
			NewsArticle news = Add(new NewsArticle { Title = "Новость" });
			ArticleAndReview review = Add(new ArticleAndReview { Title = "Обзор" });
			ExpertsCouncil advice = Add(new ExpertsCouncil { Title = "Совет" });
			Action action = Add(new Action { Title = "Акция" });
			Member member = Add(new Member { Login = "reader", Email = "reader@example.com", Password = "p", City_ID = Add(new City { Title = "Орша" }).Id, ActivationKey = "k" });
			Company company = Add(new Company { Login = "firm", Email = "firm@example.com" });
			mailing.News.Add(news);
			mailing.ArticlesAndReviews.Add(review);
			mailing.ExpertsCouncils.Add(advice);
			mailing.Actions.Add(action);
			mailing.Members.Add(member);
			mailing.Companies.Add(company);
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			Subscription due = Subscription.GetSubscriptionQueue().Single(s => s.Id == mailing.Id);
			Assert.Equal("Новости недели", due.Title);
			// With one linked item in each collection, each ...String property is just that item's
			// id as text.
			Assert.Equal(new[] { news.Id, review.Id, advice.Id, action.Id, member.Id, company.Id }.Select(i => i.ToString()),
				new[] { due.NewsString, due.ArticlesAndReviewsString, due.ExpertsCouncilsString, due.ActionsString, due.MembersString, due.CompaniesString });
			Assert.Equal(new[] { "Новость", "Обзор", "Совет", "Акция" },
				new[] { due.News.Single().Title, due.ArticlesAndReviews.Single().Title, due.ExpertsCouncils.Single().Title, due.Actions.Single().Title });
			Assert.Equal(new[] { "reader@example.com", "firm@example.com" }, new[] { due.Members.Single().Email, due.Companies.Single().Email });

			// Removing news and company from the collections deletes only those links. The member
			// link is kept, as the counts at the end show.
			due.News.Remove(due.News.Single());
			due.Companies.Remove(due.Companies.Single());
			// Marking the mailing as sent is what takes it out of the queue in the next request.
			due.SubscriptionSended = true;
			LinqHelper.Context.SubmitChanges();
			WebHost.BeginRequest(null);
			Assert.DoesNotContain(Subscription.GetSubscriptionQueue(), s => s.Id == mailing.Id);
			Subscription done = LinqHelper.Context.Subscriptions.Single(s => s.Id == mailing.Id);
			Assert.Equal(new[] { 0, 1, 0 }, new[] { done.News.Count, done.Members.Count, done.Companies.Count });
		}

		[Fact]
		public void Queue_TakesUnsentMailingsDueByNow_CountsThemAll()
		{
			Mailing("Старая", -48);
			Mailing("Неотправленная", -2, false);
			Mailing("Отправленная", -3, true);
			Mailing("Будущая", 5);
			// A mailing with no SubscribeDate is not listed.
			Add(new Subscription { Title = "Без даты" });

			WebHost.BeginRequest(null);
			// Due means a date not later than now and SubscriptionSended null or false; sent and
			// future mailings are left out. The titles are sorted here because the queue's own
			// order is not checked.
			Assert.Equal(new[] { "Неотправленная", "Старая" }, Subscription.GetSubscriptionQueue().Select(s => s.Title).OrderBy(t => t));
			int total;
			// The first argument caps the items returned, while total counts all due mailings. So
			// 1 gives one item and 0 gives none, both with total 2.
			Assert.Single(Subscription.GetSubscriptionQueue(1, out total));
			Assert.Equal(2, total);
			Assert.Empty(Subscription.GetSubscriptionQueue(0, out total));
			Assert.Equal(2, total);
		}
	}
}
