/*
 * Security label given as a nullable system and code pair.
 */
namespace GarviRex.Common.Features.HealthCards.Fhir.Shared;

public class Security
{
    public string? system { get; set; }

    public string? code { get; set; }
}
