/*
 * Helpers for checking dates that return a bool, plus a message builder for invalid dates.
 */
namespace GarviRex.Common.Features.Credentials.Helpers;

public class CredentialValidationHelpers
{
    public static string InvalidDateMessage(string name)
    {
        return $"{name} must contain valid date";
    }

    public static bool IsValidDate(DateTimeOffset dateTimeOffset)
    {
        // Both bounds are exclusive, so default(DateTimeOffset) fails the check because it equals
        // MinValue.
        bool isValidDateTimeOffset = dateTimeOffset > DateTimeOffset.MinValue && dateTimeOffset < DateTimeOffset.MaxValue;
        return isValidDateTimeOffset;
    }

    public static bool IsValidNullableDate(DateTimeOffset? dateTimeOffset)
    {
        // A missing value counts as invalid, not as an optional one.
        if (!dateTimeOffset.HasValue)
        {
            return false;
        }

        bool isValidDateTimeOffset = dateTimeOffset.Value > DateTimeOffset.MinValue && dateTimeOffset.Value < DateTimeOffset.MaxValue;
        return isValidDateTimeOffset;
    }
}
