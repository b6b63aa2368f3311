/*
 * Pairs a query Result with its validation errors. The constructor and the null-replacing setter
 * keep Errors non-null, so HasErrors is just a count check.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Compatibility
{
    public class ValidatedQueryResult<T>
    {
        public ValidatedQueryResult()
        {
            Errors = new List<ValidationError>();
        }

        public T Result { get; set; }

        private ICollection<ValidationError> errors;
        public ICollection<ValidationError> Errors
        {
            get { return errors; }
            set
            {
                errors = value ?? new List<ValidationError>();
            }
        }
        public bool HasErrors
        {
            get
            {
                return Errors.Count > 0;
            }
        }

    }
}
