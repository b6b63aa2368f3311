/*
 * Models which fields of the mDL namespace a web request asks for, as nullable flags. Json.NET
 * writes each flag under its snake_case name and omits it when null. Age-over flags have no fixed
 * property, so they travel through the extension-data dictionary. After deserialization, each
 * captured key starting with age_over_ is parsed into the AgeOver map under its number. Before
 * serialization, the extension data is rebuilt from that map, skipping null flags and padding keys
 * to at least two digits.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;

namespace Common.Iso18013.WebRetrieval
{
    public class OnlineFieldRequests
    {
        /// <summary>
        /// Json.NET fills this with every JSON member that matches no declared property, and writes
        /// its entries back out as top-level members. The two callbacks below move age_over_
        /// entries between it and AgeOver.
        /// </summary>
        [JsonExtensionData]
        private IDictionary<string, JToken> additionalData;

        [JsonProperty(PropertyName = "family_name", NullValueHandling = NullValueHandling.Ignore)]
        public bool? FamilyName { get; set; }

        [JsonProperty(PropertyName = "given_name", NullValueHandling = NullValueHandling.Ignore)]
        public bool? GivenName { get; set; }

        /// <summary>
        /// The property is named FullName, but it is read and written as name_national_character.
        /// </summary>
        [JsonProperty(PropertyName = "name_national_character", NullValueHandling = NullValueHandling.Ignore)]
        public bool? FullName { get; set; }

        [JsonProperty(PropertyName = "birth_date", NullValueHandling = NullValueHandling.Ignore)]
        public bool? BirthDate { get; set; }

        [JsonProperty(PropertyName = "issue_date", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IssueDate { get; set; }

        [JsonProperty(PropertyName = "expiry_date", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ExpiryDate { get; set; }

        [JsonProperty(PropertyName = "issuing_country", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IssuingCountry { get; set; }

        [JsonProperty(PropertyName = "issuing_authority", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IssuingAuthority { get; set; }

        /// <summary>
        /// LicenseNumber and AuditNumber map to document_number and administrative_number
        /// respectively.
        /// </summary>
        [JsonProperty(PropertyName = "document_number", NullValueHandling = NullValueHandling.Ignore)]
        public bool? LicenseNumber { get; set; }

        [JsonProperty(PropertyName = "administrative_number", NullValueHandling = NullValueHandling.Ignore)]
        public bool? AuditNumber { get; set; }

        [JsonProperty(PropertyName = "driving_privileges", NullValueHandling = NullValueHandling.Ignore)]
        public bool? DrivingPrivileges { get; set; }

        [JsonProperty(PropertyName = "un_distinguishing_sign", NullValueHandling = NullValueHandling.Ignore)]
        public bool? UnDistinguishingSign { get; set; }

        [JsonProperty(PropertyName = "gender", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Gender { get; set; }

        [JsonProperty(PropertyName = "height", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Height { get; set; }

        [JsonProperty(PropertyName = "weight", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Weight { get; set; }

        [JsonProperty(PropertyName = "eye_color", NullValueHandling = NullValueHandling.Ignore)]
        public bool? EyeColor { get; set; }

        [JsonProperty(PropertyName = "hair_color", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HairColor { get; set; }

        [JsonProperty(PropertyName = "birth_place", NullValueHandling = NullValueHandling.Ignore)]
        public bool? BirthPlace { get; set; }

        [JsonProperty(PropertyName = "resident_address", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Address { get; set; }

        [JsonProperty(PropertyName = "resident_city", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ResidentCity { get; set; }

        /// <summary>
        /// Maps to plain state, not a resident_ prefixed name like the other residence fields.
        /// </summary>
        [JsonProperty(PropertyName = "state", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ResidentState { get; set; }

        [JsonProperty(PropertyName = "resident_postal_code", NullValueHandling = NullValueHandling.Ignore)]
        public bool? PostalCode { get; set; }

        [JsonProperty(PropertyName = "portrait", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Portrait { get; set; }

        [JsonProperty(PropertyName = "portrait_capture_date", NullValueHandling = NullValueHandling.Ignore)]
        public bool? PortraitTimestamp { get; set; }

        [JsonProperty(PropertyName = "age_in_years", NullValueHandling = NullValueHandling.Ignore)]
        public bool? AgeInYears { get; set; }

        [JsonProperty(PropertyName = "age_birth_year", NullValueHandling = NullValueHandling.Ignore)]
        public bool? BirthYear { get; set; }

        [JsonProperty(PropertyName = "issuing_jurisdiction", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IssuingJurisdiction { get; set; }

        [JsonProperty(PropertyName = "nationality", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Nationality { get; set; }

        [JsonProperty(PropertyName = "signature_usual_mark", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Signature { get; set; }

        // The age_over_## fields can not be models directly, so a dictionary is sufficient
        // Convert all fields from age_over_## to AgeOver ## and back during de/serialization
        [JsonIgnore]
        public Dictionary<uint, bool?> AgeOver { get; set; } = new Dictionary<uint, bool?>();

        // Called after deserialization is complete
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Check if there are any additional data
            if (additionalData == null) return;

            // Parses each additional data into the appropriate field
            foreach (var item in additionalData)
            {
                // Only keys with this prefix are parsed; other unmatched keys stay in the
                // extension dictionary unchanged.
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

            // Reached only when AgeOver is non-null; a null map leaves any previously captured
            // extension data to be written as-is. The new dictionary replaces what was captured on
            // read, so non-age keys from deserialization are not written back.
            additionalData = new Dictionary<string, JToken>();
            foreach (var item in AgeOver)
            {
                // Add only enabled fields
                if (item.Value == null) continue;

                // The 00 format pads to at least two digits. Key 5 with true becomes age_over_05:
                // true, 21 becomes age_over_21, and 100 stays age_over_100.
                additionalData[string.Format("age_over_{0:00}", item.Key)] = item.Value;
            }
        }

        /// <summary>
        /// Takes the text after the age_over_ prefix and stores the member's value under that
        /// number. A later key with the same number, such as age_over_5 after age_over_05,
        /// overwrites the earlier one.
        /// </summary>
        private void ParseAgeOver(KeyValuePair<string, JToken> item)
        {
            // Split the key and get the age value
            string ageValue = item.Key.Split(new[] { "age_over_" }, System.StringSplitOptions.RemoveEmptyEntries)[0];
            // For age_over_18 the split leaves 18. A suffix that is not an unsigned integer makes
            // uint.Parse throw, and a JSON null value becomes a null flag.
            AgeOver[uint.Parse(ageValue)] = (bool?)item.Value;
        }
    }
}
