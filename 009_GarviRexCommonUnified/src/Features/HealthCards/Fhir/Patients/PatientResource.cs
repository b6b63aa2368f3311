/*
 * A patient resource with names, a resourceType string, and birthDate kept as text rather than
 * parsed into a date.
 */
using GarviRex.Common.Unified.Features.HealthCards.Shared;

namespace GarviRex.Common.Unified.Features.HealthCards.Fhir.Patients
{
    public class PatientResource : IFhirResource
    {
        public Name[] name { get; set; }

        public string resourceType { get; set; }

        public string birthDate { get; set; }
    }
}
