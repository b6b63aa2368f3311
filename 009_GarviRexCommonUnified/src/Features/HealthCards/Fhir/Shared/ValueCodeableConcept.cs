/*
 * A coded observation value, shaped like Code as an array of Coding.
 */
using GarviRex.Common.Unified.Features.HealthCards.Shared;

namespace GarviRex.Common.Unified.Features.HealthCards.Fhir.Shared
{
    public class ValueCodeableConcept
    {
        public Coding[] coding { get; set; }
    }
}
