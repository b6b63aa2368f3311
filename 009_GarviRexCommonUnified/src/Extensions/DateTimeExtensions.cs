/*
 * Formats nullable and plain dates as text and sorts a birth date into coarse age-band labels.
 * Both age methods take today's date in a caller-supplied time zone, build each threshold by
 * adding whole years to the birth date, and return the first band whose threshold today has not
 * reached. Because the tests use a strict "less than", the exact birthday already counts as having
 * reached that age.
 */
using System;

namespace GarviRex.Common.Unified.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Abbreviated month, two-digit day, four-digit year; no culture is passed to ToString, so
        /// the month name follows the current culture.
        /// </summary>
        const string internationalDateFormat = "MMM dd, yyyy";

        public static string ToFormattedString(this DateTime? dt, string format)
        {
            if (dt.HasValue)
            {
                return dt.Value.ToString(format);
            }

            // A missing date yields the literal "n/a" instead of an empty string or an exception.
            return "n/a";
        }

        public static string GetLegacyCoarseAge(this DateTime dateOfBirth, TimeZoneInfo timeZone)
        {
            // Converting UtcNow into the caller's zone and keeping only the Date means a birthday
            // is counted by that zone's calendar day, not the server's.
            var dateInTimeZone = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone).Date;

            // AddYears moves a leap-day birth date to the 28th of February in non-leap years, so
            // such a person reaches each threshold on that day.
            var dateOfBirth18Years = dateOfBirth.AddYears(18);
            var dateOfBirth21Years = dateOfBirth.AddYears(21);
            if (dateInTimeZone < dateOfBirth18Years)
            {
                return "Under 18";
            }

            if (dateInTimeZone < dateOfBirth21Years)
            {
                return "Under 21";
            }

            return "Over 21";
        }

        public static string GetCoarseAge(this DateTime dateOfBirth, TimeZoneInfo timeZone)
        {
            var dateInTimeZone = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone).Date;

            var dateOfBirth13Years = dateOfBirth.AddYears(13);
            var dateOfBirth16Years = dateOfBirth.AddYears(16);
            var dateOfBirth18Years = dateOfBirth.AddYears(18);
            var dateOfBirth21Years = dateOfBirth.AddYears(21);
            var dateOfBirth25Years = dateOfBirth.AddYears(25);

            // Someone on their 13th birthday fails this test and falls through to "Under 16".
            if (dateInTimeZone < dateOfBirth13Years)
            {
                return "Under 13";
            }

            if (dateInTimeZone < dateOfBirth16Years)
            {
                return "Under 16";
            }

            if (dateInTimeZone < dateOfBirth18Years)
            {
                return "Under 18";
            }

            if (dateInTimeZone < dateOfBirth21Years)
            {
                return "Under 21";
            }

            // The "Over 21" label covers ages 21 through 24; only from the 25th birthday on does
            // the method return "Over 25".
            if (dateInTimeZone < dateOfBirth25Years)
            {
                return "Over 21";
            }

            return "Over 25";
        }

        public static string ToInternationalDateString(this DateTime date)
        {
            return date.ToString(internationalDateFormat);
        }

        /// <summary>
        /// The offset is not converted, so the date printed is the one on the value's own clock.
        /// </summary>
        public static string ToInternationalDateString(this DateTimeOffset date)
        {
            return date.ToString(internationalDateFormat);
        }
    }
}
