/*
 * An immunization resource with lowercase property names like FHIR element names; dates stay as
 * strings, and vaccineCode, patient, name and performer reuse the shared classes.
 */
using GarviRex.Common.Unified.Features.HealthCards.Shared;

namespace GarviRex.Common.Unified.Features.HealthCards.Fhir.Immunizations
{
    public class ImmunizationResource : IFhirResource
    {
        public string resourceType { get; set; }

        public string status { get; set; }

        public string lotNumber { get; set; }

        public string occurrenceDateTime { get; set; }

        public VaccineCode vaccineCode { get; set; }

        public Patient patient { get; set; }

        public Name[] name { get; set; }

        public Performer[] performer { get; set; }
    }
}
