/*
 * Carries health card search results: credential strings, an optional response type and an error
 * message. The patient variant adds patient data.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Features.HealthCards;

public class HealthCardDto
{
    public List<string> VerifiableCredential { get; set; }
    public SearchHealthCardResponseType? ResponseType { get; set; }
    public string ErrorMessage { get; set; }
}

public class HealthCardPatientDto : HealthCardDto
{
    public VaccinePatientDto Patient { get; set; }
    /// <summary>
    /// This is the first credential, or null when the list is null or empty.
    /// </summary>
    public string Token => VerifiableCredential?.FirstOrDefault();
}
