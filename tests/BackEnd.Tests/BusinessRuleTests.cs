/*
 * Tests the business rules on a small entity derived from BaseEntity. Single rules are checked
 * through Validate on an item; several rules are also added to one item and run together. The
 * cases pin down boundaries, null handling, parsing by data type and the joined error message.
 */
using System;
using DataLayer;
using DataLayer.BusinessRules;
using Xunit;

namespace BackEnd.Tests
{
	public class BusinessRuleTests
	{
		/// <summary>
		/// Rule exposes AddRule so a test can attach rules to the item.
		/// </summary>
		private class Item : BaseEntity
		{
			public string Text { get; set; }
			public int Low { get; set; }
			public int High { get; set; }
			public bool? Flag { get; set; }

			public void Rule(BusinessRule rule)
			{
				AddRule(rule);
			}
		}

		private static bool Check(BusinessRule rule, Item item)
		{
			return rule.Validate(item);
		}

		[Fact]
		public void Required_PassesOnAnyText_FailsOnNullEmptyOrMissingProperty()
		{
			// A lone space counts as text. Only null, empty, or a property name the item lacks
			// fail.
			Assert.True(Check(new ValidateRequired("Text"), new Item { Text = " " }));
			Assert.False(Check(new ValidateRequired("Text"), new Item { Text = "" }));
			Assert.False(Check(new ValidateRequired("Text"), new Item()));
			Assert.False(Check(new ValidateRequired("Nothing"), new Item { Text = "a" }));
		}

		[Fact]
		public void Length_BoundsAreInclusive_NullThrows()
		{
			var rule = new ValidateLength("Text", 2, 3);
			Assert.True(Check(rule, new Item { Text = "ab" }));
			Assert.True(Check(rule, new Item { Text = "abc" }));
			Assert.False(Check(rule, new Item { Text = "a" }));
			Assert.False(Check(rule, new Item { Text = "abcd" }));
			// Both bounds are inclusive, but a null value throws instead of failing.
			Assert.Throws<NullReferenceException>(() => Check(rule, new Item()));
		}

		[Fact]
		public void Email_IsUnanchored_IPAddress_IsAnchored()
		{
			// The e-mail pattern may match anywhere in the text. "a@b" fails for lack of a dotted
			// domain.
			Assert.True(Check(new ValidateEmail("Text"), new Item { Text = "x a@b.cc y" }));
			Assert.False(Check(new ValidateEmail("Text"), new Item { Text = "a@b" }));
			// An octet with a leading zero passes. The address must fill the whole text, so a
			// leading space fails.
			Assert.True(Check(new ValidateIPAddress("Text"), new Item { Text = "10.0.255.01" }));
			Assert.False(Check(new ValidateIPAddress("Text"), new Item { Text = "1.2.3.256" }));
			Assert.False(Check(new ValidateIPAddress("Text"), new Item { Text = " 1.2.3.4" }));
			Assert.Throws<NullReferenceException>(() => Check(new ValidateRegex("Text", "a"), new Item()));
		}

		[Fact]
		public void Compare_ParsesByDataType_AndFailsOnUnparsableValues()
		{
			var item = new Item { Low = 9, High = 10, Text = "x" };
			Assert.True(Check(new ValidateCompare("Low", "High", ValidationOperator.LessThan, ValidationDataType.Integer), item));
			Assert.False(Check(new ValidateCompare("Low", "High", ValidationOperator.GreaterThanEqual, ValidationDataType.Integer), item));
			// as strings "9" sorts after "10"
			Assert.True(Check(new ValidateCompare("Low", "High", ValidationOperator.GreaterThan, ValidationDataType.String), item));
			// "x" cannot be parsed as an integer, so the check fails even with NotEqual.
			Assert.False(Check(new ValidateCompare("Text", "High", ValidationOperator.NotEqual, ValidationDataType.Integer), item));
			Assert.Equal("Low must be Equal than High", new ValidateCompare("Low", "High", ValidationOperator.Equal, ValidationDataType.Date).ErrorMessage);
		}

		[Fact]
		public void Boolean_ComparesExpectedValue_MessageFormExpectsFalse()
		{
			Assert.True(Check(new ValidateBoolean("Flag", true), new Item { Flag = true }));
			Assert.False(Check(new ValidateBoolean("Flag", true), new Item { Flag = false }));
			// The constructor taking only a message expects false, and a null Flag passes it.
			Assert.True(Check(new ValidateBoolean("Flag", "must be false"), new Item()));
			// A text property fails a boolean rule even when it reads "yes".
			Assert.False(Check(new ValidateBoolean("Text", true), new Item { Text = "yes" }));
		}

		[Fact]
		public void Validate_RunsEveryRule_ClearsOldErrors_AndJoinsMessages()
		{
			var item = new Item();
			item.Rule(new ValidateRequired("Text", "text"));
			item.Rule(new ValidateBoolean("Flag", true));
			item.Rule(new ValidateCompare("Low", "High", ValidationOperator.Equal, ValidationDataType.Integer));

			Assert.False(item.Validate());
			// Low and High are both 0, so the Equal rule passes. Only two messages are kept, each
			// followed by a newline.
			Assert.Equal("text" + Environment.NewLine + "Flag должно равняться True" + Environment.NewLine, item.ValidationErrorsMessage);

			item.Text = "a";
			item.Flag = true;
			// A second Validate starts from no errors, so the old messages are gone once every
			// rule passes.
			Assert.True(item.Validate());
			Assert.Empty(item.ValidationErrors);
			Assert.Equal("", item.ValidationErrorsMessage);
		}
	}
}
