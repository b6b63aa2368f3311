/*
 * Display records for one vaccine dose and one test result. Dates are kept as strings rather than
 * DateTime.
 */
namespace GarviRex.Common.Features.HealthCards
{
    public class VaccineDto
    {
        public string Name { get; set; }
        public string LotNumber { get; set; }
        public string Location { get; set; }
        public string Date { get; set; }
    }

    public class TestResultDto
    {
        public string Result { get; set; }

        public string Location { get; set; }

        public string EffectiveDate { get; set; }
    }
}
