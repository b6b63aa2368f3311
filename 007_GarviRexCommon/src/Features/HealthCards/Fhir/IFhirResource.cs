/*
 * Contract for FHIR resources; the lowercase resourceType property matches the FHIR JSON key name.
 */
namespace GarviRex.Common.Features.HealthCards.Fhir
{
    public interface IFhirResource
    {
        string resourceType { get; set; }
    }
}
