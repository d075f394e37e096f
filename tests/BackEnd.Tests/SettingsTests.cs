/*
 * Exercises the database-backed settings readers. Small helpers insert rows through the shared
 * LINQ context, then a new request is begun and the typed accessors are read back. The first test
 * checks typed parsing and the fallback to a default on unparsable or null text. It also checks
 * the trace message for a bad value, the exception for a missing key, and how cached values
 * outlive a database change. The second test reads resources, exam, competition and training
 * numbers, and hint texts by key.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DataLayer;
using Xunit;

namespace BackEnd.Tests
{
	public class SettingsTests : Hosted
	{
		/// <summary>
		/// Each helper submits at once, so every row is in the database before the test begins a
		/// request and reads it. A null cacheTime leaves the column null; the first test passes 0
		/// for a value that must not be cached.
		/// </summary>
		private static void Setting(string key, string value, int? cacheTime = null)
		{
			LinqHelper.Context.SiteConfigurations.InsertOnSubmit(new SiteConfiguration { Key = key, Value = value, CacheTime = cacheTime });
			LinqHelper.Context.SubmitChanges();
		}

		private static void Resource(string key, string value)
		{
			LinqHelper.Context.SiteResources.InsertOnSubmit(new SiteResource { Key = key, Value = value });
			LinqHelper.Context.SubmitChanges();
		}

		/// <summary>
		/// Takes names and values alternately, so the array length must be even. For example
		/// ("A","1","B","2") inserts A=1 and B=2, both with CacheTime 20.
		/// </summary>
		private static void Pdd(params string[] nameValues)
		{
			for (int i = 0; i < nameValues.Length; i += 2)
				LinqHelper.Context.PddConfigs.InsertOnSubmit(new PddConfig { Name = nameValues[i], Value = nameValues[i + 1], CacheTime = 20 });
			LinqHelper.Context.SubmitChanges();
		}

		/// <summary>
		/// The row is loaded, changed and submitted between two BeginRequest calls. The reads after
		/// it therefore run in a request other than the one that wrote the new value, and the
		/// asserts on cached values depend on that.
		/// </summary>
		private static void ChangeSetting(string key, string value)
		{
			WebHost.BeginRequest(null);
			LinqHelper.Context.SiteConfigurations.Single(s => s.Key == key).Value = value;
			LinqHelper.Context.SubmitChanges();
			WebHost.BeginRequest(null);
		}

		[Fact]
		public void Settings_AreReadTypedAndCached_FallingBackOnlyForUnparsableOrNullValues()
		{
			Setting("ActivationPeriod", "48");
			Setting("GarageCarChangeColorOnlyForProUsers", "true");
			// Stored as "1", not "true". The typed AeroOnlyForPro property reads it as true, while
			// GetBoolValue below falls back to its default.
			Setting("GarageCarAerographyOnlyForProUsers", "1");
			Setting("DefaultUserCarImage", "car.png");
			// Text that is not an integer, used to check the fallback and the trace message that
			// names the key.
			Setting("Broken", "12 ч");
			Setting("Fresh", "1", 0);
			Setting("NullText", null);

			WebHost.BeginRequest(null);
			Assert.Equal(48, SiteConfiguration.Authorization.ActivationPeriod);
			Assert.True(SiteConfiguration.GarageProAccountPermissions.ColorOnlyForPro);
			Assert.Equal("car.png", SiteConfiguration.ServiceBook.DefaultUserCarImage);
			// A trace listener writing into a StringWriter catches what the readers trace. It is
			// removed in finally so it does not stay registered for other tests.
			var log = new StringWriter();
			var listener = new TextWriterTraceListener(log);
			Trace.Listeners.Add(listener);
			try
			{
				Assert.True(SiteConfiguration.GarageProAccountPermissions.AeroOnlyForPro);
				Assert.False(SiteConfiguration.GetBoolValue("GarageCarAerographyOnlyForProUsers", false));
				Assert.Equal(7, SiteConfiguration.GetIntValue("Broken", 7));
				// Flush pushes the buffered trace text into the writer before its content is
				// searched.
				listener.Flush();
				Assert.Contains("[Broken]", log.ToString());
			}
			finally
			{
				Trace.Listeners.Remove(listener);
			}
			// GetValue returns a null Value as null, but GetIntValue treats it like unparsable
			// text and returns the default, 9.
			Assert.Null(SiteConfiguration.GetValue("NullText"));
			Assert.Equal(9, SiteConfiguration.GetIntValue("NullText", 9));
			// An absent key does not take the fallback path: it throws.
			Assert.Throws<InvalidOperationException>(() => SiteConfiguration.GetIntValue("Missing", 5));

			// The cache is keyed as the caller spells the key, the database match ignores case; CacheTime 0 is not cached.
			ChangeSetting("ActivationPeriod", "72");
			ChangeSetting("Fresh", "2");
			// ActivationPeriod was read under this exact spelling before the change, so the cached
			// "48" comes back. The other spelling misses the cache and reads 72 from the table.
			Assert.Equal("48", SiteConfiguration.GetValue("ActivationPeriod"));
			Assert.Equal("72", SiteConfiguration.GetValue("activationPERIOD"));
			Assert.Equal("2", SiteConfiguration.GetValue("Fresh"));
		}

		[Fact]
		public void ResourcesPddSettingsAndHints_AreReadByKey_NullTextsAllowed()
		{
			// The third key is stored all lower case, and the ActivationConfirmedMessage accessor
			// below still finds it.
			Resource("ConfirmRegistrationMsg", "Проверьте почту");
			Resource("ActivationSubject", null);
			Resource("activationconfirmedmessage", "Готово");
			Pdd("PddExam_MaxErrors", "3", "PddExam_Duration", "25", "PddExam_MaxQuestions", "30", "PddExam_PositiveRate", "4", "PddExam_NegativeRate", "x",
				"PddCompetition_AwaitingTime", "5", "PddCompetition_NormalizingFactor", "40", "PddCompetition_Duration", "15", "PddCompetition_MaxUsers", "6",
				"PddCompetition_QuestionsCount", "12", "PddCompetition_TimePenalty", "8", "PddCompetition_MaxErrors", "4",
				"PddTrainig_NegativeScore", "-2", "PddTrainig_PositiveScore", null);
			var hint = new Hint { Text = "Подсказка" };
			var empty = new Hint();
			LinqHelper.Context.Hints.InsertAllOnSubmit(new[] { hint, empty });
			LinqHelper.Context.SubmitChanges();

			WebHost.BeginRequest(null);
			Assert.Equal("Проверьте почту", SiteResource.Authorization.ConfirmRegistrationMsg);
			Assert.Null(SiteResource.Authorization.ActivationSubject);
			Assert.Equal("Готово", SiteResource.Authorization.ActivationConfirmedMessage);
			// The unparsable "x" for NegativeRate and the null PositiveScore both come back as 1.
			Assert.Equal(new[] { 3, 25, 30, 4, 1 }, new[] { PddConfig.Exam.MAX_ERRORS, PddConfig.Exam.DURATION, PddConfig.Exam.MAX_QUESTIONS,
				PddConfig.Exam.POSITIVE_RATE, PddConfig.Exam.NEGATIVE_RATE });
			Assert.Equal(new[] { 5, 40, 15, 6, 12, 8, 4 }, new[] { PddConfig.Competition.AwaitingTimeMin, PddConfig.Competition.NormalizingFactor,
				PddConfig.Competition.Duration, PddConfig.Competition.MaxUsers, PddConfig.Competition.QuestionsCount, PddConfig.Competition.TimePenalty,
				PddConfig.Competition.MaxErrors });
			Assert.Equal(new[] { -2, 1 }, new[] { PddConfig.Training.NegativeScore, PddConfig.Training.PositiveScore });
			// A hint with null text gives null, while an id with no row gives an empty string.
			Assert.Equal("Подсказка", Hint.GetTextById(hint.Id));
			Assert.Null(Hint.GetTextById(empty.Id));
			Assert.Equal("", Hint.GetTextById(-1));
		}
	}
}
