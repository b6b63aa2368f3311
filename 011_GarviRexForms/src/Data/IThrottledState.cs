/*
 * Pairs a settable last-sync timestamp, kept in UTC, with a throttle interval that can only be
 * read.
 */
using System;

namespace GarviRex.Forms.Data
{
    public interface IThrottledState
    {
        DateTime LastSyncedDateUtc { get; set; }
        TimeSpan ThrottleTime { get; }
    }
}
