/*
 * A business rule that passes when a named property of an entity converts to the boolean fixed at
 * construction.
 */
using System;

using System.Data.SqlClient;

namespace DataLayer.BusinessRules
{
	public class ValidateBoolean : BusinessRule
	{
		private bool _comparedValue;

		private bool ComparedValue
		{
			get { return _comparedValue; }
			set { _comparedValue = value; }
		}

		public ValidateBoolean(string propertyName, bool comparedValue) : base(propertyName)
		{
			ComparedValue = comparedValue;
			// Default message built from the property name and the expected value.
			ErrorMessage = propertyName + " должно равняться " + comparedValue;
		}

		/// <summary>
		/// This overload never sets ComparedValue, so it stays false and the rule passes only for a
		/// false value.
		/// </summary>
		public ValidateBoolean(string propertyName, string errorMessage) : base(propertyName)
		{
			ErrorMessage = errorMessage;
		}

		public override bool Validate(BaseEntity baseEntity)
		{
			try
			{
				// Convert.ToBoolean turns a null value into false.
				return (Convert.ToBoolean(GetPropertyValue(baseEntity))==ComparedValue);
			}
			catch 
			{
				// Any read or conversion failure, such as a non-boolean string, counts as a failed
				// check instead of an exception.
				return false;
			}
		}
	}
}
