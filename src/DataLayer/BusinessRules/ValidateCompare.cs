/*
 * Checks one property of an entity against another property of the same entity, using a chosen
 * relation and a chosen way of parsing their text. The two enums name the relation and the parse.
 * A ValidateCompare keeps both from construction and applies them on every Validate call, with the
 * named property on the left. Any failure while reading or parsing makes the rule return false
 * instead of throwing. The constructors set ErrorMessage to describe a failed check.
 */
#region

using System;

#endregion

namespace DataLayer.BusinessRules
{
    /// <summary>
    /// The relation puts PropertyName on the left and OtherPropertyName on the right, so with
    /// GreaterThan the rule passes when the first value exceeds the second.
    /// </summary>
    public enum ValidationOperator
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterThanEqual,
        LessThan,
        LessThanEqual
    }

    /// <summary>
    /// Picks how both text values are parsed before they are compared; String skips parsing and
    /// compares the text itself.
    /// </summary>
    public enum ValidationDataType
    {
        String,
        Integer,
        Double,
        Decimal,
        Date
    }

    public class ValidateCompare : BusinessRule
    {
        /// <summary>
        /// These three are set only by the constructor and read only in Validate.
        /// </summary>
        private String OtherPropertyName { get; set; }
        private ValidationDataType DataType { get; set; }
        private ValidationOperator Operator { get; set; }

        public ValidateCompare(String propertyName, String otherPropertyName, ValidationOperator @operator, ValidationDataType dataType): base(propertyName)
        {
            // Set the other property name
            OtherPropertyName = otherPropertyName;

            // Set the operator.
            Operator = @operator;

            // Set the data type
            DataType = dataType;

            // The operator's enum name is inserted as it stands, so Price, Cost and GreaterThan
            // give "Price must be GreaterThan than Cost".
            ErrorMessage = propertyName + " must be " + Operator.ToString() + " than " + otherPropertyName;
        }

        /// <summary>
        /// Chains to the other constructor so the names, operator and type are set first, then
        /// replaces the generated message.
        /// </summary>
        public ValidateCompare(String propertyName, String otherPropertyName, string errorMessage, ValidationOperator @operator, ValidationDataType dataType)
            : this(propertyName, otherPropertyName, @operator, dataType)
        {
            ErrorMessage = errorMessage;
        }

        public override bool Validate(BaseEntity baseEntity)
        {
            // Compare the value of the PropertyName with the value of the OtherPropertyName
            // using the Operator and the DataType where the other property's value.
            Boolean returnValue = false;

            // Every exception ends in false, for example when either name has no public property,
            // a value is null so ToString fails, a parse rejects the text, or a number is outside
            // the target type's range.
            try
            {
                // Get the value of each property
                var value1 = baseEntity.GetType().GetProperty(PropertyName).GetValue(baseEntity, null).ToString();
                var value2 = baseEntity.GetType().GetProperty(OtherPropertyName).GetValue(baseEntity, null).ToString();

                // Compare the values based on the datatype listed
                switch (DataType)
                {
                    // int.Parse rejects text with a fraction, so a property holding 2.5 fails the
                    // rule whatever the operator.
                    case ValidationDataType.Integer:
                        // Convert both values to integers
                        int iValue = int.Parse(value1);
                        int iValue2 = int.Parse(value2);

                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                returnValue = (iValue == iValue2);
                                break;
                            case ValidationOperator.NotEqual:
                                returnValue = (iValue != iValue2);
                                break;
                            case ValidationOperator.GreaterThan:
                                returnValue = (iValue > iValue2);
                                break;
                            case ValidationOperator.GreaterThanEqual:
                                returnValue = (iValue >= iValue2);
                                break;
                            case ValidationOperator.LessThan:
                                returnValue = (iValue < iValue2);
                                break;
                            case ValidationOperator.LessThanEqual:
                                returnValue = (iValue <= iValue2);
                                break;
                        }
                        break;

                    // NaN compares unequal to everything, so only NotEqual can pass when either
                    // side parses to NaN.
                    case ValidationDataType.Double:
                        // Convert both values to doubles
                        double dValue = double.Parse(value1);
                        double dValue2 = double.Parse(value2);

                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                returnValue = (dValue == dValue2);
                                break;
                            case ValidationOperator.NotEqual:
                                returnValue = (dValue != dValue2);
                                break;
                            case ValidationOperator.GreaterThan:
                                returnValue = (dValue > dValue2);
                                break;
                            case ValidationOperator.GreaterThanEqual:
                                returnValue = (dValue >= dValue2);
                                break;
                            case ValidationOperator.LessThan:
                                returnValue = (dValue < dValue2);
                                break;
                            case ValidationOperator.LessThanEqual:
                                returnValue = (dValue <= dValue2);
                                break;
                        }
                        break;

                    // Decimal comparison ignores trailing zeros, so 1.50 and 1.5 are Equal here,
                    // while the String type would treat them as different.
                    case ValidationDataType.Decimal:
                        // Convert both values to decimals
                        decimal decimalValue = decimal.Parse(value1);
                        decimal decimalValue2 = decimal.Parse(value2);

                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                returnValue = (decimalValue == decimalValue2);
                                break;
                            case ValidationOperator.NotEqual:
                                returnValue = (decimalValue != decimalValue2);
                                break;
                            case ValidationOperator.GreaterThan:
                                returnValue = (decimalValue > decimalValue2);
                                break;
                            case ValidationOperator.GreaterThanEqual:
                                returnValue = (decimalValue >= decimalValue2);
                                break;
                            case ValidationOperator.LessThan:
                                returnValue = (decimalValue < decimalValue2);
                                break;
                            case ValidationOperator.LessThanEqual:
                                returnValue = (decimalValue <= decimalValue2);
                                break;
                        }
                        break;

                    // A DateTime's default text has no fractional seconds, so two dates that
                    // differ only in milliseconds compare Equal after this round trip.
                    case ValidationDataType.Date:
                        // Convert both values to dates
                        DateTime dateValue = DateTime.Parse(value1);
                        DateTime dateValue2 = DateTime.Parse(value2);

                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                returnValue = (dateValue == dateValue2);
                                break;
                            case ValidationOperator.NotEqual:
                                returnValue = (dateValue != dateValue2);
                                break;
                            case ValidationOperator.GreaterThan:
                                returnValue = (dateValue > dateValue2);
                                break;
                            case ValidationOperator.GreaterThanEqual:
                                returnValue = (dateValue >= dateValue2);
                                break;
                            case ValidationOperator.LessThan:
                                returnValue = (dateValue < dateValue2);
                                break;
                            case ValidationOperator.LessThanEqual:
                                returnValue = (dateValue <= dateValue2);
                                break;
                        }
                        break;

                    // CompareTo is culture-sensitive and compares text, not numbers: "10" against
                    // "9" gives a negative result, so LessThan passes.
                    case ValidationDataType.String:
                        // Use a compare
                        int result = value1.CompareTo(value2);

                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                returnValue = (result == 0);
                                break;
                            case ValidationOperator.NotEqual:
                                returnValue = (!(result == 0));
                                break;
                            case ValidationOperator.GreaterThan:
                                returnValue = (result > 0);
                                break;
                            case ValidationOperator.GreaterThanEqual:
                                returnValue = (result >= 0);
                                break;
                            case ValidationOperator.LessThan:
                                returnValue = (result < 0);
                                break;
                            case ValidationOperator.LessThanEqual:
                                returnValue = (result <= 0);
                                break;
                        }
                        break;
                }

                // returnValue stays false if DataType or Operator holds a value that no case
                // handles.
                return returnValue;
            }
            catch
            {
                return false;
            }
        }
    }
}
