/*
 * Reads health-card fields out of a list of credential data elements by element name, through the
 * lookup helpers HasDataElement, HasDataElementWithValue and GetElementValue. The legacy-card
 * check and the legacy JWS fetch share one key, so they always look at the same element. The two
 * payload validators differ in strictness: the self payload uses HasDataElement for all six names,
 * while the dependent payload uses HasDataElementWithValue for every name except ZipCode.
 */
using System;
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.HealthCards;

namespace GarviRex.Common.Unified.Extensions
{
    public static class HealthCardElementsExtensions
    {
        /// <summary>
        /// Shared key for both the legacy check and the fetch; changing it changes both together.
        /// </summary>
        const string legacyJWS = "LegacyJWS";
        public static bool IsLegacyHealthCard(this List<CredentialDataElementDto> data)
        {
            return data.HasDataElementWithValue(legacyJWS);
        }

        public static string GetLegacyJWS(this List<CredentialDataElementDto> data)
        {
            return data.GetElementValue(legacyJWS);
        }

        public static (string FirstName, string LastName) GetGuardianName(this List<CredentialDataElementDto> data)
        {
            return (data.GetElementValue("GuardianFirstName"), data.GetElementValue("GuardianLastName"));
        }

        public static SearchHealthCardResponseType GetHealthCardResponse(this List<CredentialDataElementDto> data)
        {
            var value = data.GetElementValue("SearchResponseType");
            // A null lookup result is reported as Error before any parsing is tried.
            if (value == null)
            {
                return SearchHealthCardResponseType.Error;
            }

            // The parse result is ignored: text that does not match a member, compared
            // case-insensitively, leaves the out value at the enum's zero member, and that is what
            // gets returned. Numeric text is also accepted by Enum.TryParse.
            Enum.TryParse(value, true, out SearchHealthCardResponseType healthCardResponseType);
            return healthCardResponseType;
        }

        public static bool IsValidSelfPayload(this List<CredentialDataElementDto> data)
        {
            // All six elements must pass; MiddleName is checked the same way as the others.
            return data.HasDataElement("DriversLicenseNumber")
                && data.HasDataElement("AuditNumber")
                && data.HasDataElement("FirstName")
                && data.HasDataElement("MiddleName")
                && data.HasDataElement("LastName")
                && data.HasDataElement("DateOfBirth");
        }

        public static bool IsValidDependentPayload(this List<CredentialDataElementDto> data)
        {
            // ZipCode is the only element tested with HasDataElement rather than
            // HasDataElementWithValue.
            return data.HasDataElementWithValue("FirstName")
                && data.HasDataElementWithValue("LastName")
                && data.HasDataElementWithValue("DateOfBirth")
                && data.HasDataElement("ZipCode")
                && data.HasDataElementWithValue("GuardianFirstName")
                && data.HasDataElementWithValue("GuardianLastName");
        }
    }
}
