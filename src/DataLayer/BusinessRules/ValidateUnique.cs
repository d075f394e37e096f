/*
 * Checks that an entity's property value does not already appear in the database column it maps
 * to. Validate takes the table name from the entity type's TableAttribute and the column name from
 * the property's ColumnAttribute. It counts the matching rows through Db.ExecuteScalar and reports
 * valid only when the count is zero.
 */
using System;
using System.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Data.SqlClient;

namespace DataLayer.BusinessRules
{
    public class ValidateUnique : BusinessRule
    {
        public ValidateUnique(string propertyName)
            : base(propertyName)
        {
            // The default message is built from the property name, e.g. "Email" gives "Email must
            // be unique.".
            ErrorMessage = propertyName + " must be unique.";
        }

        public ValidateUnique(string propertyName, string errorMessage)
            : base(propertyName)
        {
            ErrorMessage = errorMessage;
        }

        public override bool Validate(BaseEntity baseEntity)
        {
            try
            {
                TableAttribute tableName = baseEntity.GetType().GetCustomAttributes(typeof(TableAttribute), false)[0] as TableAttribute;
                ColumnAttribute columnName = baseEntity.GetType().GetProperty(PropertyName).GetCustomAttributes(typeof(ColumnAttribute), false)[0] as ColumnAttribute;
                // Only the value is passed as a parameter; the table and column names come from
                // the mapping attributes.
                string sqlString = "select count(*) from " + tableName.Name + " where " + columnName.Name + " = @value";
                SqlParameter valueParameter = new SqlParameter("value", GetPropertyValue(baseEntity).ToString());
                // The count is converted to a boolean, so 0 gives false (unique, valid) and any
                // positive count, e.g. 2, gives true (invalid).
                bool exists = Convert.ToBoolean(Db.ExecuteScalar(sqlString, CommandType.Text, valueParameter));
                return !exists;
                
            }
            catch
            {
                // Any exception counts as a failed check, such as a missing attribute (the [0]
                // index throws), an unknown property or a null value (ToString throws).
                return false;
            }
        }


    }
}
