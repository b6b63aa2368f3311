/*
 * Gives helpers for the device exchange. A label table turns requested data element identifiers
 * into display names, and a pair of functions converts a serialized device engagement to and from
 * the "mdoc:" QR code text. The QR functions are inverses: encoding adds the prefix around
 * base64url text, and decoding removes it before turning the text back into bytes.
 */
using System.Collections.Generic;
using System;
using Common.Iso18013.OfflineRetrieval;
using Common.Iso18013.Util;

namespace Common.Iso18013.Helpers
{
    public static class DeviceExchangeHelper
    {

        /// <summary>
        /// Maps data element identifiers to labels for display. The three age-over keys come from
        /// KnownDataElements.AgeOver rather than being written out. This field is public, static
        /// and mutable, so any change affects every caller.
        /// </summary>
        public static Dictionary<string, string> Properties = new Dictionary<string, string>
        {
            { "family_name", "Family Name" },
            { "family_name_national_character", "Full Family Name" },
            { "given_name", "Given Name" },
            { "given_name_national_character", "Full Given Name" },
            { "birth_date", "Date of Birth" },
            { "issue_date", "Issue Date" },
            { "expiry_date", "Expiration Date" },
            { "issuing_country", "Issuing Country" },
            { "issuing_authority", "Issuing Authority" },
            { "document_number", "Document Number" },
            { "administrative_number", "Administrative Number" },
            { "driving_privileges", "Driving Privileges" },
            { "un_distinguishing_sign", "UnDistinguishing Sign" },
            { "eye_colour", "Eye Color" },
            { "hair_colour", "Hair Color" },
            { "birth_place", "Birth Place" },
            { "resident_city", "Resident City" },
            { "resident_state", "Resident State" },
            { "resident_postal_code", "Postal Code" },
            { "portrait_capture_date", "Portrait Timestamp" },
            { "age_in_years", "Age in Years" },
            { "age_birth_year", "Birth Year" },
            { "issuing_jurisdiction", "Issuing Jurisdiction" },
            { "nationality", "Nationality" },
            { "signature_usual_mark", "Signature" },
            { "sex", "Sex" },
            { "height", "Height" },
            { "weight", "Weight" },
            { "resident_address", "Resident Address" },
            { "portrait", "Portrait" },
            { KnownDataElements.AgeOver(18), "Age over 18" },
            { KnownDataElements.AgeOver(21), "Age over 21" },
            { KnownDataElements.AgeOver(25), "Age over 25" },
            { "mgmt_lastupdate", "Management Last Update"}
        };

        public static string ToQrCodeString(this byte[] serializedDeviceEngagement)
        {
            // Prefixes "mdoc:" to the base64url form of the serialized engagement to make the text
            // stored in the QR code.
            return "mdoc:" + Base64UrlEncoder.Encode(serializedDeviceEngagement);
        }

        public static byte[] FromQrCodeString(string barcodeValue)
        {
            // Removes every occurrence of "mdoc:" from the text, not only a leading one, then
            // decodes the remainder as base64url.
            return Base64UrlEncoder.DecodeBytes(barcodeValue.Replace("mdoc:", String.Empty));
        }

        public static string GetRequestedPropertyDisplayName(KeyValuePair<string, bool> pair)
        {
            Properties.TryGetValue(pair.Key, out var name);
            // The lookup result is ignored, so an unknown key leaves name null. When the pair's
            // value is true, an asterisk is appended to the label.
            return pair.Value ? name + " *" : name ?? string.Empty;
        }

    }
}
