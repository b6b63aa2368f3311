/*
 * Wraps one VaccineDataDto; Data is null until it is set.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.CovidSearch
{
    public class CovidVaccineSearchResultDto
    {
        public VaccineDataDto Data { get; set; }
    }
}
