/*
 * Describes one validation failure: the property it concerns, a message, and optionally the
 * attempted value and extra custom state.
 */
namespace GarviRex.Common.Unified.Compatibility
{
    public class ValidationError
    {
        public ValidationError()
        {

        }
        /// <summary>
        /// Leaves AttemptedValue and CustomState null. The parameterless constructor leaves all
        /// four properties null.
        /// </summary>
        public ValidationError(string propertyName, string errorMessage)
        {
            PropertyName = propertyName;
            ErrorMessage = errorMessage;
            AttemptedValue = null;
            CustomState = null;
        }

        public ValidationError(string propertyName, string errorMessage, object attemptedValue, object customState)
        {
            PropertyName = propertyName;
            ErrorMessage = errorMessage;
            AttemptedValue = attemptedValue;
            CustomState = customState;
        }

        public string PropertyName { get; set; }
        public string ErrorMessage { get; set; }
        public object AttemptedValue { get; set; }
        public object CustomState { get; set; }
    }
}
