/*
 * Builds a name line and a ZIP code from license data.
 */
using System;
using System.Linq;
using GarviRex.Common.Unified.Features.Licenses;

namespace GarviRex.Common.Unified.Extensions
{
    public static class LicenseContractExtensions
    {
        /// <summary>
        /// Format is Lastname, Firstname MiddleName Suffix
        /// </summary>
        public static string CreateNameScope(this ILicenseName license)
        {
            if (license == null)
            {
                return string.Empty;
            }

            // A separator space is added only when that part has text, so a missing middle name
            // leaves no double space: LastName "A", FirstName "B", no middle name, Suffix "Jr"
            // gives "A, B Jr".
            var middle = !string.IsNullOrWhiteSpace(license.MiddleName) ? " " : string.Empty;
            var suffix = !string.IsNullOrWhiteSpace(license.Suffix) ? " " : string.Empty;

            return $"{license.LastName}, {license.FirstName}{middle}{license.MiddleName}{suffix}{license.Suffix}";
        }

        public static string GetSimpleZipCode(this LicenseRendererContract contract)
        {
            // Only the part before the first hyphen is kept: "12345-6789" becomes "12345", and a
            // code without a hyphen comes back whole. A null ZipCode throws.
            var zipSplit = contract.ZipCode.Split(new char[] { '-' });
            return zipSplit.FirstOrDefault();
        }
    }
}
