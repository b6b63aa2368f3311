/*
 * Decides how long to ban, from timestamps of bannable actions and a table that maps a count
 * threshold to a lockout span. ParseBanTable builds such a table from a config string. When that
 * string is blank, has an odd number of items, or fails to parse, it returns the caller's fallback
 * table instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using GarviRex.Common.Unified.Extensions;

namespace GarviRex.Common.Unified.Features.Shared
{
    public static class RateBanningUtility
    {
        public static TimeSpan FindBanLevel(DateTime[] bannableActions, Dictionary<int, TimeSpan> lockoutPeriodsAndNumberOfFailures)
        {
            // Each value is taken as already UTC. SpecifyKind relabels the kind without converting
            // the time, and then the offset is set to zero.
            return FindBanLevel(bannableActions.Select(x => new DateTimeOffset(DateTime.SpecifyKind(x, DateTimeKind.Utc), TimeSpan.Zero)).ToArray(), lockoutPeriodsAndNumberOfFailures);
        }

        public static TimeSpan FindBanLevel(DateTimeOffset[] bannableActions, Dictionary<int, TimeSpan> lockoutPeriodsAndNumberOfFailures)
        {
            var utcNow = DateTimeOffset.UtcNow;
            // The longest span is tried first, so the longest lockout whose threshold is met wins.
            // Example: with {3: 5 min, 10: 1 h} and 4 actions, all in the last 5 minutes, the hour
            // rule fails (4 < 10), the 5-minute rule passes (4 >= 3), and 5 minutes is returned.
            foreach (var rule in lockoutPeriodsAndNumberOfFailures.OrderByDescending(x => x.Value))
            {
                var window = utcNow.Subtract(rule.Value);
                var violations = bannableActions.Count(x => x >= window);

                if (violations >= rule.Key)
                {
                    Trace.WriteLine($"Found {violations} ban-able Actions within {rule.Value.ReadableTimespan()}. Min time: {window:o}");
                    return rule.Value;
                }
            }

            // An empty table, or one where no threshold is reached, means no ban.
            return TimeSpan.Zero;

        }

        /// <summary>
        /// ban-table config is intended to be a numeric-string "NumberOfInstancesWithinTimespan,Timespan,NumberOfInstancesWithinTimespan2,Timespan2..."
        /// </summary>
        /// <param name="banRules"></param>
        /// <param name="fallback"></param>
        /// <returns></returns>
        public static Dictionary<int, TimeSpan> ParseBanTable(string banRules, Dictionary<int, TimeSpan> fallback)
        {
            if (string.IsNullOrWhiteSpace(banRules))
            {
                return fallback;
            }

            // Commas and newlines both separate items, and empty pieces are dropped, so a trailing
            // separator is harmless. Example: "3,00:05:00,10,01:00:00" gives {3: 5 min, 10: 1 h}.
            var parsed = banRules.Split(new[] { ',', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (parsed.Length % 2 != 0)
            {
                return fallback;
            }

            var result = new Dictionary<int, TimeSpan>();
            try
            {
                for (var i = 0; i < parsed.Length - 1; i += 2)
                {
                    var failureRate = parsed[i];
                    var timespan = parsed[i + 1];

                    // A repeated count makes Add throw. Like a parse failure, that returns the
                    // whole fallback, never a partial table.
                    result.Add(int.Parse(failureRate), TimeSpan.Parse(timespan));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                return fallback;
            }

            return result;
        }

    }
}
