/*
 * Organ donor status data extended with a last-sync UTC time and a fixed 24-hour throttle window
 * for IThrottledState.
 */
using System;
using GarviRex.Common.Unified.Features.OrganDonor;
using GarviRex.Forms.Data;

namespace GarviRex.Forms.Helpers
{
    public class OrganDonorConfigState : OrganDonorStatusContract, IThrottledState
    {
        public DateTime LastSyncedDateUtc { get; set; }
        public TimeSpan ThrottleTime => TimeSpan.FromHours(24);
    }
}
