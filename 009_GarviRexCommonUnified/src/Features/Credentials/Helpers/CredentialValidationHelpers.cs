/*
 * Static checks that reject DateTimeOffset boundary values, plus a message builder for a failed
 * date check.
 */
using System;

namespace GarviRex.Common.Unified.Features.Credentials.Helpers
{
    public class CredentialValidationHelpers
    {
        public static string InvalidDateMessage(string name)
        {
            return $"{name} must contain valid date";
        }

        public static bool IsValidNullableDate(DateTimeOffset? dateTimeOffset)
        {
            if (!dateTimeOffset.HasValue)
            {
                return false;
            }

            // Null, MinValue and MaxValue all count as invalid, so the MinValue fallback from the
            // element readers fails this check.
            return dateTimeOffset.Value > DateTimeOffset.MinValue  && dateTimeOffset.Value < DateTimeOffset.MaxValue;
        }

        public static bool IsValidDate(DateTimeOffset dateTimeOffset)
        {
            return dateTimeOffset > DateTimeOffset.MinValue && dateTimeOffset < DateTimeOffset.MaxValue;
        }
    }
}
