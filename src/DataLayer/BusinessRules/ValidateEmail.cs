using System.Data.SqlClient;

namespace DataLayer.BusinessRules
{
	/// <summary>
	/// Validates that the property value is an email address
	/// </summary>
	public class ValidateEmail : ValidateRegex
	{
		/// <summary>
		/// The pattern is unanchored, so any text containing an address-like part passes.
		/// </summary>
		public ValidateEmail(string propertyName) : base(propertyName, @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*")
		{
			ErrorMessage = propertyName + " is not a valid email address";
		}

		/// <summary>
		/// The custom message replaces the default set by the other constructor.
		/// </summary>
		public ValidateEmail(string propertyName, string errorMessage) : this (propertyName)
		{
			ErrorMessage = errorMessage;
		}

	}
}
