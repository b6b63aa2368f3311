/*
 * One security label: a coding system string and its code.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Fhir.Shared
{
    public class Security
    {
        public string system { get; set; }

        public string code { get; set; }
    }
}
