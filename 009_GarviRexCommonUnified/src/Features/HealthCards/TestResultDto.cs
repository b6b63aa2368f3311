/*
 * Holds one test result's outcome, location and effective date, all as strings.
 */
namespace GarviRex.Common.Unified.Features.HealthCards
{
    public class TestResultDto
    {
        public string Result { get; set; }

        public string Location { get; set; }

        public string EffectiveDate { get; set; }
    }
}
