/*
 * Builds a display name as "Last, First Middle Suffix" from a license name and cuts a ZIP code to
 * its part before the first hyphen.
 */
using GarviRex.Common.Features.Licenses;
using System;
using System.Linq;

namespace GarviRex.Common.Extensions
{
    public static class LicenseContractExtensions
    {
        public static string CreateNameScope(this ILicenseName license)
        {
            if (license == null)
            {
                return string.Empty;
            }

            var middleNameSpace = !string.IsNullOrWhiteSpace(license.MiddleName) ? " " : string.Empty; // add a space if there is a middle name
            var suffixSpace = !string.IsNullOrWhiteSpace(license.Suffix) ? " " : string.Empty;

            // Example: Doe, John, A, Jr gives "Doe, John A Jr"; a blank middle name or suffix adds
            // no space.
            return $"{license.LastName}, {license.FirstName}{middleNameSpace}{license.MiddleName}{suffixSpace}{license.Suffix}";
        }

        /// <summary>
        /// "12345-6789" yields "12345"; a code without a hyphen comes back whole.
        /// </summary>
        public static string GetSimpleZipCode(this LicenseRendererContract contract) => contract.ZipCode.Split('-').FirstOrDefault();
    }
}
