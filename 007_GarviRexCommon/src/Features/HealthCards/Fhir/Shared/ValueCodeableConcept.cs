/*
 * Coded value made of an optional array of codings.
 */
namespace GarviRex.Common.Features.HealthCards.Fhir.Shared;

public class ValueCodeableConcept
{
    public Coding[]? coding { get; set; }
}
