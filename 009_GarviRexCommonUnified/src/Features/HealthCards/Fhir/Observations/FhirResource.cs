/*
 * Groups FHIR string constants in nested classes: resource type names, observation status values,
 * the three result code strings that ObservationResourceHelper switches on, and the SNOMED and
 * LOINC system URIs. Every value is const, which lets them serve as case labels.
 */
using System;

namespace GarviRex.Common.Unified.Features.HealthCards.Fhir.Observations
{
    public class FhirResource
    {
        public class Type
        {
            public const string Patient = "Patient";
            public const string Observation = "Observation";
            public const string Immunization = "Immunization";
        }

        public class Status
        {
            public const string Amended = "amended";

            public const string Preliminary = "preliminary";

            public const string Registered = "registered";

            public const string Final = "final";
        }

        public class Result
        {
            public const string Positive = "10828004";

            public const string Negative = "60385009";

            public const string Inconclusive = "419984006";
        }

        /// <summary>
        /// Inside FhirResource this nested class hides the System namespace, so code here that
        /// needs the namespace must write global::System.
        /// </summary>
        public class System
        {
            public const string SNOMED = "http://snomed.info/sct";

            public const string LOINC = "http://loinc.org";
        }
    }
}
