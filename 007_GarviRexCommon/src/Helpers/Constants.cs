/*
 * Holds shared strings: a state code, upper-case data field keys, and error messages for requests.
 */
namespace GarviRex.Common.Helpers
{
    public static class Constants
    {
        public static class Commercial
        {
            /// <summary>
            /// These are public static fields without readonly, so an assignment anywhere changes
            /// the value for every reader.
            /// </summary>
            public static string StateCode = "LA";
            public static string Name = "NAME";
            public static string CoarseAge = "COARSEAGE";
            public static string Photo = "PHOTO";
            public static string Signature = "SIGNATURE";
            public static string DateOfBirth = "DATEOFBIRTH";
            public static string Address = "ADDRESS";
            public static string LicenseStatus = "LICENSESTATUS";
            public static string IssueDate = "ISSUEDATE";
            public static string ExirationDate = "EXPIRATIONDATE";

            /// <summary>
            /// Fixed message strings with no format placeholders.
            /// </summary>
            public static class Error
            {
                public static string MissingDriverLicenseNumber
                    = "Request must include DriverLicenseNumber";
                public static string MissingDriverLicenseState
                    = "Request must include DriverLicenseState";
                public static string OutOfState
                    = "Out of state license";                
                public static string LicenseNotFound
                    = "License not found";
                public static string AuditNumberNotFound
                    = "Audit Number (if provided) not found";
            }
        }
    }
}
