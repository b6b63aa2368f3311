/*
 * One vaccine entry as stored in CovidVaccinationHelper.List: CVX and CPT codes as strings, doses
 * required, maker, full and short names, and an mRNA flag.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.CovidSearch
{
    public class KnownVaccination
    {
        public string CVXCode { get; set; }

        public string CPTCode { get; set; }

        public int RequiredDoses { get; set; }

        public string Manufacturer { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public bool IsMrna { get; set; }
    }
}
