/*
 * Holds a FHIR code as an array of Coding entries.
 */
namespace GarviRex.Common.Features.HealthCards.Fhir.Shared
{
    public class Code
    {
        public Coding[] coding { get; set; }
    }
}
