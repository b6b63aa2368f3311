/*
 * A vaccine code held as an array of system and code pairs.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Shared
{
    public class VaccineCode
    {
        public Coding[] coding { get; set; }
    }
}
