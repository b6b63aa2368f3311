/*
 * Holds string keys and titles for Medicaid card credential details in one nested class. The
 * fields are public static but neither const nor readonly, so they cannot be switch case labels
 * and any code can reassign them.
 */
namespace GarviRex.Common.Unified.Features.Credentials
{
    public static class CredentialDetailDisplayGroupKeys
    {
        public static class MedicaidCardKeys
        {
            public static string McoSearchResultType = "McoSearchResultType";

            public static string FirstName = "FirstName";
            public static string LastName = "LastName";
            public static string SSN = "SSN";
            public static string DateOfBirth = "DateOfBirth";
            public static string IsHeadOfHousehold = "IsHeadOfHousehold";
            public static string MCOCardIssueDate = "MCOCardIssueDate";
            public static string McoId = "McoId";

            /// <summary>
            /// The card image keys come in front and back pairs, one pair for the certificate and
            /// one for the Medicaid ID card.
            /// </summary>
            public static string CertificateImageFront = "CertificateImageFront";
            public static string CertificateImageBack = "CertificateImageBack";

            public static string MedicaidIdCardFront = "MedicaidIdCardFront";
            public static string MedicaidIdCardBack = "MedicaidIdCardBack";

            /// <summary>
            /// Each ...GroupName field here holds a readable title with spaces, while the fields
            /// after it hold keys whose values equal their own field names.
            /// </summary>
            public static string MedicaidHealthPlanIdGroupName = "Medicaid Health Plan ID";
            public static string MedicaidHealthPlanId = "MedicaidHealthPlanId";

            public static string MedicaidCCNGroupName = "Medicaid CCN";
            public static string MedicaidCCN = "MedicaidCCN";

            public static string PCPInformationGroupName = "PCP Information";
            public static string PCPInformationName = "PCPInformationName";
            public static string PCPInformationAddress1 = "PCPInformationAddress1";
            public static string PCPInformationAddress2 = "PCPInformationAddress2";
            public static string PCPInformationCityStateZip = "PCPInformationCityStateZip";
            public static string PCPInformationTelephoneNumber = "PCPInformationTelephoneNumber";
            /// <summary>
            /// Despite its suffix, this value equals its field name with no spaces, so it reads as
            /// a key rather than as a readable title like the other ...GroupName fields.
            /// </summary>
            public static string PCPGroupName = "PCPGroupName";
            public static string PcpAfterHoursNumber = "PcpAfterHoursNumber";

            public static string NurseLineGroupName = "Nurse Line";
            public static string NurseLineTelephoneNumber = "NurseLineTelephoneNumber";
            public static string NurseLineTTY = "NurseLineTTY";

            public static string CrisisLineGroupName = "Behavioral Health & Addiction Crisis Line";
            public static string CrisisLineTelephoneNumber = "CrisisLineTelephoneNumber";
            public static string CrisisLineTTY = "CrisisLineTTY";
        }


    }
}
