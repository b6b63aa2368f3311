/*
 * Turns the JSON object behind an IFhirResource property into a concrete resource class during
 * Newtonsoft deserialization. ReadJson loads the whole object, picks PatientResource,
 * ObservationResource or ImmunizationResource from its resourceType string, then lets the same
 * serializer fill that instance so its settings still apply. Writing goes to default
 * serialization, since CanWrite is false.
 */
using GarviRex.Common.Features.HealthCards.Fhir.Immunizations;
using GarviRex.Common.Features.HealthCards.Fhir.Observations;
using GarviRex.Common.Features.HealthCards.Fhir.Patients;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace GarviRex.Common.Features.HealthCards.Fhir
{
    public class FhirResourceJsonConverter : JsonConverter
    {
        public override bool CanWrite => false;

        public override bool CanRead => true;

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IFhirResource);
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            throw new InvalidOperationException("Use default serialization.");
        }

        public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            JObject jsonObject = JObject.Load(reader);
            IFhirResource resource = null;
            // Matching is exact and case-sensitive; a missing or unknown resourceType leaves
            // resource null, so the property reads as null.
            switch (jsonObject["resourceType"]?.Value<string>())
            {
                case "Patient":
                    resource = new PatientResource();
                    break;
                case "Observation":
                    resource = new ObservationResource();
                    break;
                case "Immunization":
                    resource = new ImmunizationResource();
                    break;
            }
            if (resource == null)
            {
                return null;
            }
            // JObject.Load has already consumed the original reader, so population reads from a
            // new reader over the loaded object.
            serializer.Populate(jsonObject.CreateReader(), resource);
            return resource;
        }
    }
}
