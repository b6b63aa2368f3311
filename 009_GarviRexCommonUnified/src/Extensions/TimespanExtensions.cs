/*
 * Converts strings to TimeSpan with a fallback, and writes a TimeSpan as readable text such as '2
 * Minutes, 5 Seconds'. ReadableTimespan picks a format pattern by the total number of seconds.
 * HmsFormatter maps the one-letter codes in that pattern to plural patterns, and PluralFormatter
 * turns each into a number followed by a singular or plural word.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Extensions
{
    public static class TimespanExtensions
    {
        public static TimeSpan AsTimeSpan(this string value, TimeSpan fallbackValue)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return fallbackValue;
            }

            TimeSpan parsedTS;
            if (TimeSpan.TryParse(value, out parsedTS))
            {
                return parsedTS;
            }

            return fallbackValue;
        }

        private class HmsFormatter : ICustomFormatter, IFormatProvider
        {
            /// <summary>
            /// Each value reads 'P:plural:singular' and is parsed by PluralFormatter.
            /// </summary>
            private static readonly Dictionary<string, string> Timeformats = new Dictionary<string, string>
            {
                {"S", "{0:P:Seconds:Second}"},
                {"M", "{0:P:Minutes:Minute}"},
                {"H", "{0:P:Hours:Hour}"},
                {"D", "{0:P:Days:Day}"}
            };

            public string Format(string format, object arg, IFormatProvider formatProvider)
            {
                // Throws KeyNotFoundException for any format code other than S, M, H or D.
                return string.Format(new PluralFormatter(), Timeformats[format], arg);
            }

            public object GetFormat(Type formatType)
            {
                return formatType == typeof(ICustomFormatter) ? this : null;
            }
        }

        public class PluralFormatter : ICustomFormatter, IFormatProvider
        {
            public string Format(string format, object arg, IFormatProvider formatProvider)
            {
                if (arg != null)
                {
                    var split = format.Split(':');
                    if (split[0] == "P") // Inferred plural if parameter starting with 'P'
                    {
                        // Split index 1 is the plural word and index 2 the singular, e.g. arg 1
                        // with 'P:Minutes:Minute' gives '1 Minute', and arg 0 gives '0 Minutes'.
                        var index = arg.ToString() == "1" ? 2 : 1; // Distinguish between Singular and plural word by 1 or otherwise
                        return string.Format("{0} {1}", arg, split.Length > index ? split[index] : ""); // print number and word
                    }
                }

                return string.Format(format, arg);
            }

            public object GetFormat(Type formatType)
            {
                return formatType == typeof(ICustomFormatter) ? this : null;
            }
        }

        public static string ReadableTimespan(this TimeSpan ts)
        {
            // Keys are upper bounds in seconds, and the first key not below the total picks the
            // pattern; arguments {0} to {3} are days, hours, minutes and seconds.
            var durations = new SortedList<long, string>
            {
                {59L, "{3:S}"}, //less than 1 minute display in => seconds
                {3599L, "{2:M}, {3:S}"}, //less than 1 hour display in => min & sec
                {3600L, "{1:H}"}, //exactly an hour display in => hours
                {86399L, "{1:H}, {2:M}"}, //1day -1sec display in => hours & min
                {86400L, "{0:D}"}, //exactly 1day display in => days
                {long.MaxValue, "{0:D}, {1:H}"} //more than 1day display in => days & hours
            };

            // When no key matches exactly, BinarySearch returns the complement of the next larger
            // key's index, e.g. 125 s gives -2, so insertionPoint 1 selects '{2:M}, {3:S}', giving
            // '2 Minutes, 5 Seconds'.
            var index = durations.Keys.ToList().BinarySearch((long)ts.TotalSeconds);
            var insertionPoint = index < 0 ? Math.Abs(index) - 1 : index;

            // The cast truncates TotalSeconds, so 59.9 s still matches key 59 and prints as
            // seconds.
            return string.Format(new HmsFormatter(), durations[durations.Keys[insertionPoint]], ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
        }
    }
}
