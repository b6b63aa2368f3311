/*
 * Formats date text for health card display. Each string method parses with DateTime.TryParse
 * under the current culture and returns null when the input does not parse, otherwise it returns
 * the date in a fixed pattern.
 */
using System;
using System.Globalization;

namespace GarviRex.Common.Extensions
{
    public static class HealthCardStringExtensions
    {
        public static string ToShortDate(this string input)
        {
            if(!DateTime.TryParse(input, out DateTime parse))return null;
            return parse.ToString("yyyy-MM-dd");
        }

        public static string ToInternationalDate(this string input)
        {
            if(!DateTime.TryParse(input, out DateTime parse))return null;
            return parse.ToString("MMM dd, yyyy");
        }

        public static string ToInternationalDateTime(this string input)
        {
            if(!DateTime.TryParse(input, out DateTime parse))return null;
            return parse.ToString("MMM dd, yyyy hh:mm tt");
        }

        public static string ToHealthCardDateTimeFormat(this DateTimeOffset dateTimeOffset)
        {
            // K writes the offset from UTC, so a value six hours behind UTC ends in -06:00.
            return dateTimeOffset.ToString("yyyy-MM-dd'T'HH:mm:ss%K");
        }

        public static DateTimeOffset ToCentralDateTimeOffset(this string target)
        {
            // Text without a zone is read as UTC and kept as UTC, then shifted into the Central
            // Standard Time zone id. A failed parse leaves result at DateTime.MinValue, which
            // returns DateTimeOffset.MinValue without any conversion.
            DateTime.TryParse(target, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out DateTime result);
            return result == DateTimeOffset.MinValue ? DateTimeOffset.MinValue : TimeZoneInfo.ConvertTime(new DateTimeOffset(result, TimeSpan.Zero), TimeZoneInfo.FindSystemTimeZoneById("Central Standard Time"));
        }

    }
}
