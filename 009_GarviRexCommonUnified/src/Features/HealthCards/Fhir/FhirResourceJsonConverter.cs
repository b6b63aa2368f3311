/*
 * Reads JSON into the IFhirResource interface by choosing a concrete resource class from the
 * object's resourceType field and then filling that object through the serializer. Writing is left
 * to default serialization.
 */
using GarviRex.Common.Unified.Features.HealthCards.Fhir.Immunizations;
using GarviRex.Common.Unified.Features.HealthCards.Fhir.Observations;
using GarviRex.Common.Unified.Features.HealthCards.Fhir.Patients;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace GarviRex.Common.Unified.Features.HealthCards.Fhir
{
    public class FhirResourceJsonConverter : JsonConverter
    {
        public override bool CanWrite => false;

        public override bool CanRead => true;

        public override bool CanConvert(Type objectType)
        {
            // Only the interface itself matches, so populating a concrete resource class below
            // does not re-enter this converter.
            return (objectType == typeof(IFhirResource));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new InvalidOperationException("Use default serialization.");
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JObject jsonObject = JObject.Load(reader);

            IFhirResource? target = null;

            // A missing field gives null, which matches no case in the switch.
            string? resourceType = (string?)jsonObject["resourceType"];

            // Matching is case-sensitive, so "patient" creates nothing.
            switch (resourceType)
            {
                case "Patient":
                    target = new PatientResource();
                    break;
                case "Observation":
                    target = new ObservationResource();
                    break;
                case "Immunization":
                    target = new ImmunizationResource();
                    break;
            }
            if (target == null)
            {
                // Unknown or absent resource types deserialize to null instead of throwing.
                return null!;
            }
            // JObject.Load has already consumed the original reader, so Populate reads from a
            // fresh reader over the loaded object.
            serializer.Populate(jsonObject.CreateReader(), target);
            return target!;
        }
    }
}
