/*
 * A coded concept held as an array of system and code pairs.
 */
using GarviRex.Common.Unified.Features.HealthCards.Shared;

namespace GarviRex.Common.Unified.Features.HealthCards.Fhir.Shared
{
    public class Code
    {
        public Coding[] coding { get; set; }
    }
}
