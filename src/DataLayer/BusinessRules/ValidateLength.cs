/*
 * Fails an entity when the text form of one property is shorter than a minimum or longer than a
 * maximum.
 */
#region

using System;

#endregion

namespace DataLayer.BusinessRules
{
    public class ValidateLength : BusinessRule
    {
        private readonly int _min;
        private readonly int _max;

        public ValidateLength(String propertyName, int min, int max): base(propertyName)
        {
            _min = min;
            _max = max;

            // With Name, 2 and 5 this reads "Name must be between 2 and 5 characters long."
            ErrorMessage = propertyName + " must be between " + _min + " and " + _max + " characters long.";
        }

        public ValidateLength(String propertyName, String errorMessage, int min, int max)
            : this(propertyName, min, max)
        {
            ErrorMessage = errorMessage;
        }

        public override bool Validate(BaseEntity baseEntity)
        {
            // Validate that the length of the property is between the min and max
            var length = GetPropertyValue(baseEntity).ToString().Length;
            // Both bounds are inclusive: with 2 and 5, "ab" and "abcde" pass and "" fails; if min
            // exceeds max, nothing passes.
            return (length >= _min && length <= _max);
        }
    }
}
