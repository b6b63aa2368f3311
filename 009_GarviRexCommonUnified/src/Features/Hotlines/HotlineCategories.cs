/*
 * Fixed display text for hotline categories, compared as plain strings.
 */
namespace GarviRex.Common.Unified.Features.Hotlines
{
    public static class HotlineCategories
    {
        /// <summary>
        /// AllHotlines sits beside the specific categories instead of naming one, and Other covers
        /// anything left over.
        /// </summary>
        public const string AllHotlines = "All Hotlines";
        public const string MentalHealth = "Mental Health";
        public const string AbuseAndTrafficking = "Abuse & Trafficking";
        public const string DisasterRelief = "Disaster Relief";
        public const string SubstanceAbuse = "Substance Abuse";
        public const string DornetoServices = "Dorneto Services";
        public const string LocalServices = "Local Services";
        public const string Other = "Other";
    }
}
