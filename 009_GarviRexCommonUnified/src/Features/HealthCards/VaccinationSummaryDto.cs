/*
 * Summarizes a vaccination history: status text, vaccine code, date of the latest dose and dose
 * count.
 */
namespace GarviRex.Common.Unified.Features.HealthCards
{
    public class VaccinationSummaryDto
    {
        public string VaccinationStatus { get; set; }

        public string VaccineCode { get; set; }

        public System.DateTime LastOccurrence { get; set; }

        public int DoseCount { get; set; }
    }
}
