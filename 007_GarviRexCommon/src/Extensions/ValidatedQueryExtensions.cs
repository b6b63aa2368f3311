/*
 * Wraps either a successful result or a collection of validation errors in a new
 * ValidatedQueryResult, setting only Result or only Errors.
 */
using Torvevik.Core.Common.Validation;
using System.Collections.Generic;

namespace GarviRex.Common.Extensions
{
    public static class ValidatedQueryExtensions
    {
        public static ValidatedQueryResult<TResult> AsValidatedQueryResult<TResult>(this TResult result)
            => new ValidatedQueryResult<TResult>()
                {
                Result = result
                };

        /// <summary>
        /// TResult cannot be inferred from the errors, so callers name it, as in
        /// errors.AsValidatedQueryResult&lt;PatientDto&gt;().
        /// </summary>
        public static ValidatedQueryResult<TResult> AsValidatedQueryResult<TResult>(this ICollection<ValidationError> errors)
            => new ValidatedQueryResult<TResult>()
                {
                Errors = errors
                };
    }
}
