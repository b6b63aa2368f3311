/*
 * Holds a decoded JWS payload: the issuer, a not-before time stored as float, and a credential
 * whose subject holds a FHIR version and bundle.
 */
namespace GarviRex.Common.Unified.Features.HealthCards;

public class JwsPayloadDto
{
    public string iss { get; set; }
    public float nbf { get; set; }
    public Vc vc { get; set; }

    public class Vc
    {
        public string[] type { get; set; }
        public Credentialsubject credentialSubject { get; set; }
    }

    public class Credentialsubject
    {
        public string fhirVersion { get; set; }
        public FhirResourceBundleDto fhirBundle { get; set; }
    }
}
