/*
 * An observation resource with FHIR-style lowercase names: coded values in code and
 * valueCodeableConcept, a subject reference, security labels in meta, and performers as display
 * strings; effectiveDateTime stays a string.
 */
using GarviRex.Common.Unified.Features.HealthCards.Fhir.Shared;

namespace GarviRex.Common.Unified.Features.HealthCards.Fhir.Observations
{
    public class ObservationResource : IFhirResource
    {
        public string resourceType { get; set; }

        public string status { get; set; }

        public string effectiveDateTime { get; set; }

        public Meta meta { get; set; }

        public Code code { get; set; }

        public Subject subject { get; set; }

        public ValueCodeableConcept valueCodeableConcept { get; set; }

        public ObservationResourcePerformer[] performer { get; set; }
    }
}
