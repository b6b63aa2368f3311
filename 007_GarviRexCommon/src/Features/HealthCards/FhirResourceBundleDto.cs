/*
 * Models a FHIR Bundle and its entries for deserializing a health card's bundle JSON. The
 * constructor presets resourceType to "Bundle" and type to "collection", and deserialized values
 * overwrite these defaults. Each Entry's resource is built through FhirResourceJsonConverter.
 */
using GarviRex.Common.Features.HealthCards.Fhir;
using Newtonsoft.Json;

namespace GarviRex.Common.Features.HealthCards
{
    public class FhirResourceBundleDto
    {
        public FhirResourceBundleDto()
        {
            this.type = "collection";
            this.resourceType = "Bundle";
        }
        public string resourceType { get; set; }
        public string type { get; set; }
        public Entry[] entry { get; set; }

    }

    public class Entry
    {
        public string fullUrl { get; set; }

        /// <summary>
        /// The converter sets resource to null for any resourceType it does not handle, so
        /// consumers must check for null.
        /// </summary>
        [JsonConverter(typeof(FhirResourceJsonConverter))]        
        public IFhirResource resource { get; set; }
    }

    public class Resource
    {
        public string resourceType { get; set; }
    }

    public class VaccineCode
    {
        public Coding[] coding { get; set; }
    }

    public class Coding
    {
        public string system { get; set; }
        public string code { get; set; }
    }

    public class Patient
    {
        public string reference { get; set; }
    }

    public class Name
    {
        public string family { get; set; }
        public string[] given { get; set; }
    }

    public class Performer
    {
        public Actor actor { get; set; }
    }

    public class Actor
    {
        public string display { get; set; }
    }
}
