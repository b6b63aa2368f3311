/*
 * Summary of one vaccine: status text, code, last occurrence date and dose count.
 */
using System;

namespace GarviRex.Common.Features.HealthCards
{
    public class VaccinationSummaryDto
    {
        public string VaccinationStatus { get; set; }
        public string VaccineCode { get; set; }
        public DateTime LastOccurrence { get; set; }
        public int DoseCount { get; set; }
    }
}
