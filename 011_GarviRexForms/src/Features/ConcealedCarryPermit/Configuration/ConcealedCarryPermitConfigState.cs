/*
 * Records when permit configuration was last synced, in UTC, and sets a fixed thirty-minute
 * throttle interval.
 */
using System;
using GarviRex.Forms.Data;

namespace GarviRex.Forms.Features.ConcealedCarryPermit.Configuration
{
    public class ConcealedCarryPermitConfigState : IThrottledState
    {
        public DateTime LastSyncedDateUtc { get; set; }
        public TimeSpan ThrottleTime => TimeSpan.FromMinutes(30);
    }
}
