/*
 * Turns a duration into a short English phrase of at most two nonzero parts, taken from the years,
 * months, weeks and days of the calendar date reached by adding the span to DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Forms.Helpers
{
    public static class DateHelper
    {
        public static string Prettify(TimeSpan timeSpan)
        {
            // Units come from calendar arithmetic, so months have their real lengths. For example,
            // 40 days lands on 10 February of year 1, giving months 1, allDays 9, weeks 1 and days
            // 2, and the output is '1 month 1 week'. A negative span makes the addition throw.
            var refDate = DateTime.MinValue;
            var years = ((refDate + timeSpan).Year - 1);
            var months = ((refDate + timeSpan).Month - 1);
            var allDays = ((refDate + timeSpan).Day - 1);
            var weeks = allDays / 7;
            var days = allDays % 7;

            var strings = new List<string>();
            if (years > 0)
            {
                var yearsString = $"{years} year";
                if (years > 1)
                {
                    yearsString += "s";
                }

                strings.Add(yearsString);
            }

            if (months > 0)
            {
                var monthsString = $"{months} month";
                if (months > 1)
                {
                    monthsString += "s";
                }

                strings.Add(monthsString);
            }

            // Weeks and days are added only while fewer than two parts exist, which caps the
            // result at two parts. The parts need not be adjacent units, as in '1 year 3 days'.
            if (weeks > 0 && strings.Count < 2)
            {
                var weeksString = $"{weeks} week";
                if (weeks > 1)
                {
                    weeksString += "s";
                }

                strings.Add(weeksString);
            }

            if (days > 0 && strings.Count < 2)
            {
                var daysString = $"{days} day";
                if (days > 1)
                {
                    daysString += "s";
                }

                strings.Add(daysString);
            }

            // A span shorter than one day yields '0 days'.
            return strings.Any() ? string.Join(" ", strings) : "0 days";
        }
    }
}
