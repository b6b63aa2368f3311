/*
 * Supplies display labels for vaccination status and maps each label to a shorter form.
 */
namespace GarviRex.Common.Unified.Features.HealthCards
{
    public static class VaccinationStatus
    {
        public static string NotVaccinated => "Not Vaccinated";

        public static string FullyVaccinated => "Fully Vaccinated";

        public static string PartiallyVaccinated = "Partially Vaccinated";

        /// <summary>
        /// Uses exact, case-sensitive comparison: "Fully Vaccinated" gives "Vaccinated", while
        /// NotVaccinated or any unrecognised text gives an empty string.
        /// </summary>
        public static string ShortName(string status)
        {
            switch (status)
            {
                case var _ when status == FullyVaccinated:
                    return "Vaccinated";
                case var _ when status == PartiallyVaccinated:
                    return "Partial";
                default:
                    return string.Empty;
            }
        }
    }
}
