/*
 * Carries an API outcome: a list of validation failures, a rate-limit flag and, in the generic
 * form, a typed result.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Network
{
    public class ApiResult<T>: ApiResult
    {
        public T Result { get; set; }        
    }

    public class ApiResult
    {
        List<ValidationError> validationFailures = new List<ValidationError>();
        public List<ValidationError> ValidationFailures
        {
            get { return validationFailures; }
            // Null is replaced by an empty list, so HasErrors never sees null and stays false
            // until a failure is added.
            set { validationFailures = value ?? new List<ValidationError>(); }
        }
        public bool HasErrors => ValidationFailures.Any();
        public bool IsRateLimited { get; set; }

        public class ValidationError
        {
            public string PropertyName { get; set; }
            public string ErrorMessage { get; set; }
        }

    }
}
