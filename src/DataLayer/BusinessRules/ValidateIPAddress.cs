using System.Data.SqlClient;

namespace DataLayer.BusinessRules
{
	/// <summary>
	/// Validates that the property value is an IP address
	/// </summary>
	public class ValidateIPAddress : ValidateRegex
	{
		/// <summary>
		/// Anchored dotted IPv4 with each octet 0–255; leading zeros such as "01" are accepted.
		/// </summary>
		public ValidateIPAddress(string propertyName) : base(propertyName, @"^((25[0-5]|2[0-4]\d|[01]?\d?\d)\.){3}(25[0-5]|2[0-4]\d|[01]?\d?\d)$")
		{
			ErrorMessage = propertyName + " is not a valid IP Address";
		}

		/// <summary>
		/// The custom message replaces the default one.
		/// </summary>
		public ValidateIPAddress(string propertyName, string errorMessage) : this (propertyName)
		{
			ErrorMessage = errorMessage;
		}
	}
}
