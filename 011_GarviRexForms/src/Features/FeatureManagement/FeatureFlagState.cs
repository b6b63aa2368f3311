/*
 * Holds the cached feature flags and the time of the last successful refresh, which stays null
 * until one succeeds.
 */
using System;
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.FeatureManagement;

namespace GarviRex.Forms.Features.FeatureManagement
{
  public class FeatureFlagState
  {
    public DateTimeOffset? LastRefreshUtc { get; set; }

    public List<FeatureFlagType> AvailableFeatures = new List<FeatureFlagType>();
  }
}
