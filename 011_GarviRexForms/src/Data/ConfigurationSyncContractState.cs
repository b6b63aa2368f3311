using System;
using GarviRex.Common.Unified.Features.Config;
using GarviRex.Common.Unified.Features.Users;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using Newtonsoft.Json;

namespace GarviRex.Forms.Data;

/// <summary>
/// This is the current state that was last stored remotely.
/// It is used to help determine device sync throttling.
/// </summary>
public class ConfigurationSyncContractState : IThrottledState
{
    public DateTime LastSyncedDateUtc { get; set; }
    /// <summary>
    /// A one-hour throttle window, much shorter than ConfigState's 24 hours. It is measured from
    /// LastSyncedDateUtc, which is kept in UTC.
    /// </summary>
    public TimeSpan ThrottleTime => TimeSpan.FromHours(1);
}
