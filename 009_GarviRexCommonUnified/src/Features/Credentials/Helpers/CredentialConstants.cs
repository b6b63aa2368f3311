/*
 * Groups string constants in nested classes: Data.Element holds credential data element names, and
 * Error holds user-facing messages about missing credential data and vehicle registration matches.
 */
using System;

namespace GarviRex.Common.Unified.Features.Credentials.Helpers
{
    public class CredentialConstants
    {
        public class Data
        {
            public class Element
            {
                public const string Action = "Action";
                public const string RenewalStatus = "RenewalStatus";
                public const string SearchResponseType = "SearchResponseType";
                /// <summary>
                /// GetSearchResponseMessage looks up this same name as a literal string, so
                /// changing the spelling of one without the other breaks that lookup.
                /// </summary>
                public const string SearchResponseMessage = "SearchResponseMessage";
                public const string IsEligibleForRenewal = "IsEligibleForRenewal";
            }
        }
        public class Error
        {
            public const string Data = "Credential data must contain one or more elements with Name and Value populated";
            public const string NoMatchingVIN = "Unable to locate your vehicle's registration. Please verify that the information is correct and matches your printed registration certificate.";
            public const string MatchingVIN = "Your vehicle was located, but the Vehicle Make, Year, Date Acquired, or License Plate Number does not match the most recent registration. Please update this information with the most recent registration certificate.";
        }
    }
}
