namespace GarviRex.Common.Unified.Helpers
{
    using System.Collections.Generic;

    /// <summary>
    /// Provides static methods to determine the validity of license status.
    /// </summary>
    public static class LicenseStatusHelper
    {
        /// <summary>
        /// Represents the "EXPIRED" license status.
        /// </summary>
        public const string Expired = "EXPIRED";

        /// <summary>
        /// Represents the "SUSPENDED" license status.
        /// </summary>
        public const string Suspended = "SUSPENDED";

        /// <summary>
        /// A list containing valid license statuses.
        /// </summary>
        public static List<string> ValidLicense = new List<string>
          {
              "VALID",
              "VALID/MILITARY",
              "TEMPORARY",
              "HARDSHIP",
              "NI",
          };

        /// <summary>
        /// Determines whether the specified license status is valid.
        /// </summary>
        /// <param name="status">The license status to check.</param>
        /// <returns>True if the license status is valid; otherwise, false.</returns>
        public static bool IsValid(string status)
        {
            // Throws on a null status. The comparison upper-cases with the current culture, so a
            // Turkish culture can make "valid" fail to match.
            return ValidLicense.Contains(status.ToUpper());
        }

        /// <summary>
        /// Determines whether the specified license status is expired.
        /// </summary>
        /// <param name="status">The license status to check.</param>
        /// <returns>True if the license status is expired; otherwise, false.</returns>
        public static bool IsExpired(string status)
        {
            // Only the exact word, ignoring case, counts: "EXPIRED " with a space does not match.
            return Expired == status.ToUpper();
        }

        /// <summary>
        /// Determines whether the specified license status is suspended.
        /// </summary>
        /// <param name="status">The license status to check.</param>
        /// <returns>True if the license status is suspended; otherwise, false.</returns>
        public static bool IsSuspended(string status)
        {
            // Same rules as IsExpired: a null status throws, and the match is on the whole word.
            return Suspended == status.ToUpper();
        }
    }
}
