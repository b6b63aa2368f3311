/*
 * Shapes a health card token payload: iss, nbf as a Single, and vc with type strings and a subject
 * whose fhirBundle is read as FhirResourceBundleDto.
 */
using System;

namespace GarviRex.Common.Features.HealthCards
{
    public class JwsPayloadDto
    {
        public string iss { get; set; }
        public Single nbf { get; set; }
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
}
