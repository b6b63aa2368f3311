/*
 * Extension helpers for dates: one formats a nullable DateTime with a placeholder, and one sorts
 * an age into three bands by comparing a birth date with today's date in a given time zone.
 */
using System;

namespace GarviRex.Common.Extensions
{
    public static class DateTimeExtensions
    {
        public static string ToFormattedString(this DateTime? dt, string format)
        {
            if (!dt.HasValue)
            {
                return "n/a";
            }
            return dt.Value.ToString(format);
        }

        public static string ToCoarseAge(this DateTime dateOfBirth, TimeZoneInfo timeZone)
        {
            var today = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone).Date;

            var dateOfBirth18 = dateOfBirth.AddYears(18);
            var dateOfBirth21 = dateOfBirth.AddYears(21);
            // Whole dates are compared, so the 18th birthday itself already counts as 18. AddYears
            // moves a 29 February birth to 28 February in non-leap years.
            if (today < dateOfBirth18)
            {
                return "Under 18";
            }
            else if (today < dateOfBirth21)
            {
                return "Under 21";
            }
            else
            {
                return "Over 21";
            }
        }
    }
}
