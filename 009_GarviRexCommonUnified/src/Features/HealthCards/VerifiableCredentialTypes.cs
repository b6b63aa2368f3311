/*
 * Holds the SMART Health Cards type identifiers that mark a credential as a health card,
 * immunization or COVID-19 record.
 */
namespace GarviRex.Common.Unified.Features.HealthCards
{
	public static class VerifiableCredentialTypes
	{
		public static string HealthCard = "https://smarthealth.cards#health-card";
		public static string Immunization = "https://smarthealth.cards#immunization";
		public static string Covid19 = "https://smarthealth.cards#covid19";
	}
}
