/*
 * Reads named entries from a credential's data-element list through the GetElementValue and
 * HasDataElement helpers. It uses them to detect a legacy health card, read the guardian name and
 * the search result, and check that a self or dependent payload carries its required fields.
 */
using GarviRex.Common.Features.Credentials.Domain;
using GarviRex.Common.Features.Credentials.Helpers;
using GarviRex.Common.Features.HealthCards;
using System;
using System.Collections.Generic;

namespace GarviRex.Common.Extensions
{
    public static class HealthCardElementsExtensions
    {
        /// <summary>
        /// The same element key is used for both detecting and reading the legacy JWS.
        /// </summary>
        private const string legacyJWS = "LegacyJWS";

        public static bool IsLegacyHealthCard(this List<CredentialDataElementDto> data)
        {
            return data.HasDataElementWithValue(legacyJWS);
        }

        public static string GetLegacyJWS(this List<CredentialDataElementDto> data)
        {
            return data.GetElementValue(legacyJWS);
        }

        public static (string first, string last) GetGuardianName(this List<CredentialDataElementDto> data)
        {
            return (first: data.GetElementValue("GuardianFirstName"), last: data.GetElementValue("GuardianLastName"));
        }

        public static SearchHealthCardResponseType GetHealthCardResponse(this List<CredentialDataElementDto> data)
        {
            var searchResult = data.GetElementValue("SearchResponseType");

            // A missing result element is reported as Error.
            if (searchResult == null)
            {
                return SearchHealthCardResponseType.Error;
            }

            // Matching ignores case. If the text does not parse, TryParse leaves response as the
            // enum's zero value rather than Error.
            Enum.TryParse(searchResult, true, out SearchHealthCardResponseType response);
            return response;
        }

        public static bool IsValidSelfPayload(this List<CredentialDataElementDto> data)
        {
            // A self payload only needs these elements to be present.
            return data.HasDataElement("DriversLicenseNumber") &&
                    data.HasDataElement("AuditNumber") &&
                    data.HasDataElement("FirstName") &&
                    data.HasDataElement("MiddleName") &&
                    data.HasDataElement("LastName") &&
                    data.HasDataElement("DateOfBirth") &&
                    data.HasDataElement("IssuePartiallyVaccinatedHealthCards");
        }

        public static bool IsValidDependentPayload(this List<CredentialDataElementDto> data)
        {
            // A dependent payload needs values for the names, the birth date and the guardian, but
            // ZipCode only has to be present.
            return data.HasDataElementWithValue("FirstName") &&
                    data.HasDataElementWithValue("LastName") &&
                    data.HasDataElementWithValue("DateOfBirth") &&
                    data.HasDataElement("ZipCode") &&
                    data.HasDataElementWithValue("GuardianFirstName") &&
                    data.HasDataElementWithValue("GuardianLastName");
        }
    }
}
