/*
 * Fixed strings for credentials: user-facing error messages, and names of data elements.
 */
namespace GarviRex.Common.Features.Credentials.Helpers;

public class CredentialConstants
{
    public class Error
    {
        /// <summary>
        /// The wording matches the check made by IsValidData, where a null or empty element list is
        /// rejected.
        /// </summary>
        public const string Data = "Credential data must contain one or more elements with Name and Value populated";

        public const string NoMatchingVIN
            = "Unable to locate your vehicle's registration. Please verify that the information is correct and matches your printed registration certificate.";

        public const string MatchingVIN
            = "Your vehicle was located, but the Vehicle Make, Year, Date Acquired, or License Plate Number does not match the most recent registration. Please update this information with the most recent registration certificate.";
    }

    public class Data
    {
        /// <summary>
        /// Element names that fit the name argument of the lookups in CredentialExtensions, which
        /// match regardless of case.
        /// </summary>
        public class Element
        {
            public const string Status = "Status";

            /// <summary>
            /// Kept as constants so that writers and readers of the element use the same spelling.
            /// </summary>
            public const string SearchResponseType = "SearchResponseType";

            public const string SearchResponseMessage = "SearchResponseMessage";
        }
    }
}
