/*
 * Credential type URI strings, held in static fields that are not constants.
 */
namespace GarviRex.Common.Features.HealthCards
{
    public static class VerifiableCredentialTypes
    {
        public static string HealthCard = "https://smarthealth.cards#health-card";
        public static string Immunization = "https://smarthealth.cards#immunization";
        public static string Covid19 = "https://smarthealth.cards#covid19";
    }
}
