/*
 * Any FHIR resource exposes its resourceType, spelled in lowercase as in FHIR JSON.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Fhir
{
    public interface IFhirResource
    {
        string resourceType { get; set; }
    }
}
