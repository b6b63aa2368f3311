/*
 * Resource metadata that holds an optional array of security labels.
 */
namespace GarviRex.Common.Features.HealthCards.Fhir.Shared;

public class Meta
{
    public Security[]? security { get; set; }
}
