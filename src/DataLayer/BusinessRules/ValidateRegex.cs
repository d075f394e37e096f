/*
 * A business rule that turns a property value into a string and passes when the pattern matches
 * it. Derived rules such as the email check supply a fixed pattern and message.
 */
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace DataLayer.BusinessRules
{
	/// <summary>
	/// Validates that the property value matches a regular expression
	/// pattern.
	/// </summary>
	public class ValidateRegex : BusinessRule
	{
		private string _pattern;

		protected string Pattern
		{
			get { return _pattern; }
			set { _pattern = value; }
		}

		public ValidateRegex(string propertyName, string pattern) : base(propertyName)
		{
			Pattern = pattern;
		}

		/// <summary>
		/// Note the order: errorMessage comes before pattern here, unlike the two-argument
		/// overload.
		/// </summary>
		public ValidateRegex(string propertyName, string errorMessage, string pattern) : this (propertyName, pattern)
		{
			ErrorMessage = errorMessage;
		}

		public override bool Validate(BaseEntity baseEntity)
		{
			// Regex.Match searches the whole string, so an unanchored pattern passes when any
			// substring matches. A null property value would make ToString throw.
			return (Regex.Match(GetPropertyValue(baseEntity).ToString(), Pattern).Success);
		}
	}
}
