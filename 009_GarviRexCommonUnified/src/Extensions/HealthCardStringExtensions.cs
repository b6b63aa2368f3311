/*
 * Re-formats date strings and date offsets into fixed layouts for health-card output. Each string
 * method parses with DateTime.TryParse under the current culture and returns null when parsing
 * fails; the central-time method instead treats the parsed value as UTC and converts it to US
 * Central time.
 */
using System;

namespace GarviRex.Common.Unified.Extensions
{
    public static class HealthCardStringExtensions
    {
        public static string ToShortDate(this string input)
        {
            if (!DateTime.TryParse(input, out DateTime value))
            {
                return null;
            }

            return value.ToString("yyyy-MM-dd");
        }

        public static string ToInternationalDate(this string input)
        {
            if (!DateTime.TryParse(input, out DateTime value))
            {
                return null;
            }

            return value.ToString("MMM dd, yyyy");
        }

        public static string ToInternationalDateTime(this string input)
        {
            if (!DateTime.TryParse(input, out DateTime value))
            {
                return null;
            }

            // "hh" is a 12-hour clock, so "tt" adds the AM/PM designator to tell morning from
            // afternoon.
            return value.ToString("MMM dd, yyyy hh:mm tt");
        }

        /// <summary>
        /// The "K" specifier on a DateTimeOffset writes its offset as +hh:mm or -hh:mm.
        /// </summary>
        public static string ToHealthCardDateTimeFormat(this DateTimeOffset dateTimeOffset)
        {
            // "HH" is a 24-hour clock, so 14:05 and 02:05 come out distinct.
            return dateTimeOffset.ToString("yyyy-MM-dd'T'HH:mm:ss%K");
        }

        public static DateTimeOffset ToCentralDateTimeOffset(this string target)
        {
            // The parse result is ignored; a failed parse leaves DateTime.MinValue, which this
            // check catches so that DateTimeOffset.MinValue is returned.
            DateTime.TryParse(target, out DateTime value);
            if (value != DateTimeOffset.MinValue)
            {
                // The parsed value is stamped as UTC whatever its kind, then converted with the
                // Windows time zone ID "Central Standard Time", which adjusts for daylight saving.
                return TimeZoneInfo.ConvertTime(new DateTimeOffset(DateTime.SpecifyKind(value, DateTimeKind.Utc)), TimeZoneInfo.FindSystemTimeZoneById("Central Standard Time"));
            }

            return DateTimeOffset.MinValue;
        }
    }
}
