namespace GarviRex.Common.Features.HealthCards.Fhir.Patients;

/// <summary>
/// Patient entry in a health card bundle, kept as raw strings from the payload.
/// </summary>
public class PatientResource : IFhirResource
{
    /// <summary>
    /// have to force add this here due to the shitty de-serialization of obj property
    /// </summary>
    public string? resourceType { get; set; }

    public Name[]? name { get; set; }

    /// <summary>
    /// Kept as a string, so partial dates are passed through without parsing.
    /// </summary>
    public string? birthDate { get; set; }
}
