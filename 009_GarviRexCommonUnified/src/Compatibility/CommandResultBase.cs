/*
 * Carries a command's validation errors and, in the generic subclass, a typed Result. The base
 * keeps the error collection and HasErrors. ConvertTo builds a CommandResultBase<TResult> that
 * reuses this same Errors collection instance, so errors added before or after the conversion show
 * up in both objects.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Compatibility
{
    public class CommandResultBase
    {
        /// <summary>
        /// Holds the Validation Errors
        /// </summary>
        private ICollection<ValidationError> errors = new List<ValidationError>();
        public ICollection<ValidationError> Errors
        {
            get { return errors; }
            set
            {
                // A null assignment is swapped for an empty list, so the field is never null and
                // HasErrors never sees null.
                errors = value ?? new List<ValidationError>();
            }
        }
        public bool HasErrors { get { return errors.Any(); } }
        public CommandResultBase<TResult> ConvertTo<TResult>(TResult result)
        {
            return new CommandResultBase<TResult>()
            {
                Errors = this.Errors,
                Result = result
            };
        }

        /// <summary>
        /// Without an argument, Result keeps the default of TResult, such as null for a reference
        /// type or 0 for int.
        /// </summary>
        public CommandResultBase<TResult> ConvertTo<TResult>()
        {
            return new CommandResultBase<TResult>()
            {
                Errors = this.Errors,
            };
        }


    }

    public class CommandResultBase<T> : CommandResultBase
    {
        public T Result { get; set; }
    }

    public static class CommandResultError
    {
        /// <summary>
        /// nameof makes the value the text UpdateRequired.
        /// </summary>
        public static readonly string UpdateRequired = nameof(UpdateRequired);
    }
}
