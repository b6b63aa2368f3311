/*
 * Wraps an API outcome: validation failures, created entities, a rate-limit flag and, in the
 * generic subclass, a typed result. HasErrors is true when at least one validation failure is
 * present.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Features.Network
{
    public class ApiResult<T> : ApiResult
    {
        public T Result { get; set; }
    }

    public class ApiResult
    {
        private List<ValidationError> validationFailures = new List<ValidationError>();
        private List<CreatedEntity> createdEntities = new List<CreatedEntity>();

        public List<ValidationError> ValidationFailures
        {
            get => validationFailures;
            // A null assignment is replaced with an empty list, so HasErrors and callers never
            // meet a null list.
            set => validationFailures = value ?? new List<ValidationError>();
        }

        public List<CreatedEntity> CreatedEntities
        {
            get => createdEntities;
            set => createdEntities = value ?? new List<CreatedEntity>();
        }

        public bool HasErrors => ValidationFailures.Any();

        public bool IsRateLimited { get; set; }

        public class ValidationError
        {
            public string PropertyName { get; set; }
            public string ErrorMessage { get; set; }
        }

        public class CreatedEntity
        {
            public string Type { get; set; }
            public int Id { get; set; }
        }
    }
}
