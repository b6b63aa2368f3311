namespace GarviRex.Common.Unified.Helpers
{
    /// <summary>
    /// This class containes various types of constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Constants specific to commercial license.
        /// </summary>
        public static class Commercial
        {
            /// <summary>
            /// data statecode.
            /// </summary>
            public static string StateCode = "LA";

            /// <summary>
            /// data field name.
            /// </summary>
            public static string Name = "NAME";

            /// <summary>
            /// data field coarseage.
            /// </summary>
            public static string CoarseAge = "COARSEAGE";

            /// <summary>
            /// data field PHOTO.
            /// </summary>
            public static string Photo = "PHOTO";

            /// <summary>
            /// data field signature.
            /// </summary>
            public static string Signature = "SIGNATURE";

            /// <summary>
            /// data field of birth.
            /// </summary>
            public static string DateOfBirth = "DATEOFBIRTH";

            /// <summary>
            /// data field address.
            /// </summary>
            public static string Address = "ADDRESS";

            /// <summary>
            /// data field license status.
            /// </summary>
            public static string LicenseStatus = "LICENSESTATUS";

            /// <summary>
            /// data field issue date.
            /// </summary>
            public static string IssueDate = "ISSUEDATE";

            /// <summary>
            /// data field expiration date.
            /// </summary>
            public static string ExpirationDate = "EXPIRATIONDATE";

            /// <summary>
            /// various errors.
            /// </summary>
            public static class Error
            {
                /// <summary>
                /// missing License Number.
                /// </summary>
                public static string MissingDriverLicenseNumber = "Request must include DriverLicenseNumber";

                /// <summary>
                /// missing license state.
                /// </summary>
                public static string MissingDriverLicenseState = "Request must include DriverLicenseState";

                /// <summary>
                /// missing audit number.
                /// </summary>
                public static string MissingAuditNumber = "Request must include AuditNumber";

                /// <summary>
                /// out of state.
                /// </summary>
                public static string OutOfState = "Out of state license";

                /// <summary>
                /// license not found.
                /// </summary>
                public static string LicenseNotFound = "License not found";

                /// <summary>
                /// audit number not found.
                /// </summary>
                public static string AuditNumberNotFound = "Audit Number (if provided) not found";
            }
        }

        /// <summary>
        /// Account constants.
        /// </summary>
        public static class Account
        {
            /// <summary>
            /// Various errors.
            /// </summary>
            public static class Error
            {
                /// <summary>
                /// Account deleted error.
                /// </summary>
                public const string AccountDeleted = "This account was previously deleted. For further assistance, please contact our support team.";
            }
        }
    }
}
