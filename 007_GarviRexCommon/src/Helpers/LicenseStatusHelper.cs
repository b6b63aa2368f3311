/*
 * Classifies license status strings by upper-casing them and comparing them with fixed values.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Helpers
{
    public static class LicenseStatusHelper
    {
        public const string Expired = "EXPIRED";
        public const string Suspended = "SUSPENDED";
        /// <summary>
        /// Statuses counted as valid. The list is a mutable static, so any addition applies
        /// everywhere.
        /// </summary>
        public static List<string> ValidLicense = new List<string>()
        {
            "VALID",
            "VALID/MILITARY",
            "TEMPORARY",
            "HARDSHIP",
            "NI"
        };
        /// <summary>
        /// Upper-casing makes the checks ignore case, so "valid/military" passes; a null status
        /// throws.
        /// </summary>
        public static bool IsValid(string status) { return ValidLicense.Contains(status.ToUpper()); }
        public static bool IsExpired(string status) { return Expired == status.ToUpper(); }
        public static bool IsSuspended(string status) { return Suspended == status.ToUpper(); }
    }
}
