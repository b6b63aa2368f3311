/*
 * Vaccination status texts and their short labels.
 */
namespace GarviRex.Common.Features.HealthCards
{
    public static class VaccinationStatus
    {
        public static string NotVaccinated { get => "Not Vaccinated"; }
        public static string PartiallyVaccinated = "Partially Vaccinated";
        public static string FullyVaccinated { get => "Fully Vaccinated"; }

        /// <summary>
        /// Uses exact case-sensitive comparison: "Fully Vaccinated" gives "Vaccinated" and
        /// "Partially Vaccinated" gives "Partial". NotVaccinated, null and any other text give an
        /// empty string.
        /// </summary>
        public static string ShortName(string status)
        {
            switch (status)
            {
                case var _ when status == FullyVaccinated: return "Vaccinated";
                case var _ when status == PartiallyVaccinated: return "Partial";
                default: return string.Empty;
            }
        }
    }
}
