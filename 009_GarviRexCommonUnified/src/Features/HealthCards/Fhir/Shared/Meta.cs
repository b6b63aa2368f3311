/*
 * Resource metadata holding only an array of security labels.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Fhir.Shared
{
    public class Meta
    {
        public Security[] security { get; set; }
    }
}
