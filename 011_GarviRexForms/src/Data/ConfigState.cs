/*
 * Extends the config contract with a last-sync UTC time and a fixed 24-hour throttle window for
 * IThrottledState.
 */
using System;
using GarviRex.Common.Unified.Features.Config;
using GarviRex.Forms.Network;
using Newtonsoft.Json;

namespace GarviRex.Forms.Data
{
    public class ConfigState : ConfigContract, IThrottledState
    {
        public DateTime LastSyncedDateUtc { get; set; }
        public TimeSpan ThrottleTime => TimeSpan.FromHours(24);
    }
}
