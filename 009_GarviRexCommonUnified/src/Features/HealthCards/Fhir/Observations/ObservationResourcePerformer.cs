/*
 * A performer given only as display text, unlike the shared Performer, which wraps an Actor.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Fhir.Observations
{
    public class ObservationResourcePerformer
    {
        public string display { get; set; }
    }
}
