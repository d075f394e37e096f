/*
 * Lets derived entities register business rules, then checks the entity against all of them,
 * collecting each failing rule's message. Validate clears and rebuilds the error list, which
 * ValidationErrors exposes and ValidationErrorsMessage joins into text. A static helper reads one
 * page of any table through LinqHelper.Context.
 */
namespace DataLayer {
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Linq;
    using DataLayer.BusinessRules;

    public abstract class BaseEntity
    {
        private IList<BusinessRule> _businessRules = new List<BusinessRule>();
        private IList<string> _validationErrors = new List<string>();

        public IList<string> ValidationErrors
        {
            get { return _validationErrors; }
        }

        public string ValidationErrorsMessage
        {
            get
            {
                var errors = "";
                foreach (var error in ValidationErrors)
                {
                    // Each message ends with a newline, so two errors give "a\nb\n", and no errors
                    // give an empty string.
                    errors = errors + error + System.Environment.NewLine;
                }
                return errors;
            }
        }

        protected void AddRule(BusinessRule rule)
        {
            _businessRules.Add(rule);
        }

        public bool Validate()
        {
            var isValid = true;

            // clear the errors
            _validationErrors.Clear();

            // call business rules
            foreach (var businessRule in _businessRules)
            {
                // Every rule runs even after one fails, so all failure messages are gathered in
                // one pass.
                if (!businessRule.Validate(this))
                {
                    isValid = false;
                    _validationErrors.Add(businessRule.ErrorMessage);
                }
            }

            return isValid;
        }

        public static List<T> GetPagedEnitities<T>(int startRowIndex, int maximumRows) where T : class
        {
            // With startRowIndex 20 and maximumRows 10, twenty rows are skipped and up to ten are
            // returned.
            return LinqHelper.Context.GetTable<T>().Skip(startRowIndex).Take(maximumRows).ToList();
        }
    }
}
