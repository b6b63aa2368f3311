/*
 * Lists available features by name as strings; the list is null until set.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.FeatureManagement
{
    public class AvailableFeaturesResponseDto
    {
        public List<string> Available { get; set; }
    }
}
