/*
 * Models the mDL field values returned by a web retrieval, mostly as strings, with nullable
 * unsigned numbers and a list of privilege objects. Each value is omitted from the JSON when null.
 * Age-over results have no fixed property and travel through the extension-data dictionary. After
 * deserialization, every age_over_ key is parsed into AgeOver under its number. Before
 * serialization, every AgeOver entry is written back as a padded age_over_ member.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;

namespace Common.Iso18013.WebRetrieval
{
    public class OnlineFieldResponses
    {
        /// <summary>
        /// Json.NET collects every JSON member without a declared property here, and serializes
        /// these entries as top-level members. The callbacks below move age_over_ entries between
        /// this and AgeOver.
        /// </summary>
        [JsonExtensionData]
        private IDictionary<string, JToken> additionalData;

        [JsonProperty(PropertyName = "family_name", NullValueHandling = NullValueHandling.Ignore)]
        public string FamilyName { get; set; }

        [JsonProperty(PropertyName = "given_name", NullValueHandling = NullValueHandling.Ignore)]
        public string GivenName { get; set; }

        [JsonProperty(PropertyName = "name_national_character", NullValueHandling = NullValueHandling.Ignore)]
        public string FullName { get; set; }

        [JsonProperty(PropertyName = "birth_date", NullValueHandling = NullValueHandling.Ignore)]
        public string BirthDate { get; set; }

        [JsonProperty(PropertyName = "issue_date", NullValueHandling = NullValueHandling.Ignore)]
        public string IssueDate { get; set; }

        [JsonProperty(PropertyName = "expiry_date", NullValueHandling = NullValueHandling.Ignore)]
        public string ExpiryDate { get; set; }

        [JsonProperty(PropertyName = "issuing_country", NullValueHandling = NullValueHandling.Ignore)]
        public string IssuingCountry { get; set; }

        [JsonProperty(PropertyName = "issuing_authority", NullValueHandling = NullValueHandling.Ignore)]
        public string IssuingAuthority { get; set; }

        [JsonProperty(PropertyName = "document_number", NullValueHandling = NullValueHandling.Ignore)]
        public string LicenseNumber { get; set; }

        [JsonProperty(PropertyName = "administrative_number", NullValueHandling = NullValueHandling.Ignore)]
        public string AuditNumber { get; set; }

        /// <summary>
        /// Unlike the request, which holds a single flag for this name, the response carries the
        /// full list of privilege entries.
        /// </summary>
        [JsonProperty(PropertyName = "driving_privileges", NullValueHandling = NullValueHandling.Ignore)]
        public List<OnlineDrivingPrivilege> DrivingPrivileges { get; set; }

        [JsonProperty(PropertyName = "un_distinguishing_sign", NullValueHandling = NullValueHandling.Ignore)]
        public string UnDistinguishingSign { get; set; }

        [JsonProperty(PropertyName = "gender", NullValueHandling = NullValueHandling.Ignore)]
        public string Gender { get; set; }

        /// <summary>
        /// Height, weight and the two age fields are nullable unsigned integers, omitted from the
        /// output when null.
        /// </summary>
        [JsonProperty(PropertyName = "height", NullValueHandling = NullValueHandling.Ignore)]
        public uint? Height { get; set; }

        [JsonProperty(PropertyName = "weight", NullValueHandling = NullValueHandling.Ignore)]
        public uint? Weight { get; set; }

        [JsonProperty(PropertyName = "eye_color", NullValueHandling = NullValueHandling.Ignore)]
        public string EyeColor { get; set; }

        [JsonProperty(PropertyName = "hair_color", NullValueHandling = NullValueHandling.Ignore)]
        public string HairColor { get; set; }

        [JsonProperty(PropertyName = "birth_place", NullValueHandling = NullValueHandling.Ignore)]
        public string BirthPlace { get; set; }

        [JsonProperty(PropertyName = "resident_address", NullValueHandling = NullValueHandling.Ignore)]
        public string Address { get; set; }

        [JsonProperty(PropertyName = "resident_city", NullValueHandling = NullValueHandling.Ignore)]
        public string ResidentCity { get; set; }

        [JsonProperty(PropertyName = "state", NullValueHandling = NullValueHandling.Ignore)]
        public string ResidentState { get; set; }

        [JsonProperty(PropertyName = "resident_postal_code", NullValueHandling = NullValueHandling.Ignore)]
        public string PostalCode { get; set; }

        [JsonProperty(PropertyName = "portrait", NullValueHandling = NullValueHandling.Ignore)]
        public string Portrait { get; set; }

        [JsonProperty(PropertyName = "portrait_capture_date", NullValueHandling = NullValueHandling.Ignore)]
        public string PortraitTimestamp { get; set; }

        [JsonProperty(PropertyName = "age_in_years", NullValueHandling = NullValueHandling.Ignore)]
        public uint? AgeInYears { get; set; }

        [JsonProperty(PropertyName = "age_birth_year", NullValueHandling = NullValueHandling.Ignore)]
        public uint? BirthYear { get; set; }

        [JsonProperty(PropertyName = "issuing_jurisdiction", NullValueHandling = NullValueHandling.Ignore)]
        public string IssuingJurisdiction { get; set; }

        [JsonProperty(PropertyName = "nationality", NullValueHandling = NullValueHandling.Ignore)]
        public string Nationality { get; set; }

        [JsonProperty(PropertyName = "signature_usual_mark", NullValueHandling = NullValueHandling.Ignore)]
        public string Signature { get; set; }

        // The age_over_## fields can not be models directly, so a dictionary is sufficient
        // Convert all fields from age_over_## to AgeOver ## and back during de/serialization
        [JsonIgnore]
        public Dictionary<uint, bool> AgeOver { get; set; } = new Dictionary<uint, bool>();

        // Called after deserialization is complete
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Check if there are any additional data
            if (additionalData == null) return;

            // Parses each additional data into the appropriate field
            foreach (var item in additionalData)
            {
                // Only age_over_ keys are parsed; any other unmatched key stays in the extension
                // dictionary.
                if (item.Key.StartsWith("age_over_"))
                {
                    ParseAgeOver(item);
                    continue;
                }
            }
        }

        // Called before serialization starts
        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            // Check if there are any additional data
            if (AgeOver == null) return;

            // Runs only for a non-null map and replaces whatever was captured on read, so non-age
            // keys from deserialization are not written back.
            additionalData = new Dictionary<string, JToken>();
            foreach (var item in AgeOver)
            {
                // Values are plain booleans, so every entry is written. For example, key 18 with
                // false becomes age_over_18: false, and key 7 becomes age_over_07.
                additionalData[string.Format("age_over_{0:00}", item.Key)] = item.Value;
            }
        }

        /// <summary>
        /// Takes the text after the age_over_ prefix as the map key, with a later duplicate number
        /// overwriting an earlier one.
        /// </summary>
        private void ParseAgeOver(KeyValuePair<string, JToken> item)
        {
            // Split the key and get the age value
            string ageValue = item.Key.Split(new[] { "age_over_" }, System.StringSplitOptions.RemoveEmptyEntries)[0];
            // The cast needs a JSON boolean, so a null value throws here, unlike the request's
            // nullable map. A non-numeric suffix makes uint.Parse throw.
            AgeOver[uint.Parse(ageValue)] = (bool)item.Value;
        }
    }
}
