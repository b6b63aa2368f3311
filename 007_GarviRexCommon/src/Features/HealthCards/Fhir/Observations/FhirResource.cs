/*
 * Constant strings for FHIR resources: resource type names, observation status values, code-system
 * URIs and result codes.
 */
namespace GarviRex.Common.Features.HealthCards.Fhir.Observations;


public class FhirResource
{
    /// <summary>
    /// https://www.hl7.org/fhir/valueset-resource-types.html
    /// </summary>
    public class Type
    {
        public const string Patient = "Patient";

        public const string Observation = "Observation";

        public const string Immunization = "Immunization";
    }

    /// <summary>
    /// https://www.hl7.org/fhir/valueset-observation-status.html
    /// </summary>
    public class Status
    {
        /// <summary>
        /// The values are lower case, as the FHIR status value set spells them.
        /// </summary>
        public const string Amended = "amended";
        public const string Preliminary = "preliminary";
        public const string Registered = "registered";
        public const string Final = "final";
    }

    /// <summary>
    /// https://www.hl7.org/fhir/snomedct.html
    /// </summary>
    public class System
    {
        /// <summary>
        /// Code-system URIs that give the namespace in which a coding's code should be read.
        /// </summary>
        public const string SNOMED = "http://snomed.info/sct";
        public const string LOINC = "http://loinc.org";
    }

    /// <summary>
    /// Result codes are kept as strings, so they can be compared directly with a coding's code
    /// text.
    /// </summary>
    public class Result
    {
        public const string Positive = "10828004";

        public const string Negative = "60385009";

        public const string Inconclusive = "419984006";
    }

}
