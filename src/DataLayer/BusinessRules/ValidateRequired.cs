/*
 * Fails an entity when the text form of one property is empty or cannot be read.
 */
#region

using System;

#endregion

namespace DataLayer.BusinessRules
{
    public class ValidateRequired : BusinessRule
    {
        public ValidateRequired(String propertyName) : base(propertyName)

        {
            ErrorMessage = propertyName + " is a required field.";
        }

        /// <summary>
        /// Calls the base constructor directly and sets only the given message.
        /// </summary>
        public ValidateRequired(String propertyName, String errorMessage): base(propertyName)
        {
            ErrorMessage = errorMessage;
        }

        public override bool Validate(BaseEntity baseEntity)
        {
            // Validate that the length property is greater than 0.
            try
            {
                // Any non-empty text passes, even a single space; if the value is null, ToString
                // throws and the catch turns that into false.
                return (GetPropertyValue(baseEntity).ToString().Length > 0);
            }
            catch
            {
                return false;
            }
        }
    }
}
