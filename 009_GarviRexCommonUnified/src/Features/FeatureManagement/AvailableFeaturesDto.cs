/*
 * Lists available features as FeatureFlagType values; the list has no default, so it is null until
 * set.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.FeatureManagement
{
    public class AvailableFeaturesDto
    {
        public List<FeatureFlagType> Available { get; set; }
    }
}
