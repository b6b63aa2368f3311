/*
 * Pairs a query result with validation errors. A null assigned to Errors becomes an empty list, so
 * HasErrors can always read Count.
 */
using Torvevik.Core.Common.Validation;
using System.Collections.Generic;

namespace GarviRex.Common {
    public class ValidatedQueryResult<T> {
        public ValidatedQueryResult()
        {
            Errors = new List<ValidationError>();
        }
        public T Result { get; set; }
        private ICollection<ValidationError> errors;
        public ICollection<ValidationError> Errors {
            get {
                return errors;
            }
            set {
                errors = value ?? new List<ValidationError>();
            }
        }
        public bool HasErrors { get { return Errors.Count > 0; } } 
    }
}
