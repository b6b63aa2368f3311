/*
 * Decides whether a registration flags string is valid, provisionable or renewable by parsing it
 * into known flag entries and testing every entry. ParseFlags strips whitespace and asterisks,
 * reads the rest as consecutive two-character codes, and keeps the entries of
 * VehicleRegistrationFlags.All whose Code matches one of them. The three checks differ in what a
 * blank input or an empty match yields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Flags
{
    public static class VehicleRegistrationFlagsHelper
    {
        public static bool IsValid(string flags)
        {
            // A blank string counts as valid, and so does one whose codes match nothing, since All
            // on an empty list is true.
            if (string.IsNullOrWhiteSpace(flags)) return true;

            var parsedFlags = ParseFlags(flags);
            return parsedFlags?.All(x => x.Status.ToUpper() == "VALID")
                   ?? true;
        }

        public static bool IsProvisionable(string flags)
        {
            // Unlike IsValid, at least one recognised code is required, so a string whose codes
            // match no known flag gives false.
            if (string.IsNullOrEmpty(flags)) return false;

            var parsedFlags = ParseFlags(flags);
            return parsedFlags.Any() && parsedFlags.All(x => x.IsProvisionable);
        }

        /// <summary>
        /// An empty string parses to an empty list, which makes this true.
        /// </summary>
        public static bool IsRenewable(string flags) =>
            IsRenewable(ParseFlags(flags));

        public static bool IsRenewable(List<VehicleRegistrationFlagDto> flags) =>
            flags.All(x => x.IsRenewable);

        public static List<VehicleRegistrationFlagDto> ParseFlags(string flagsString)
        {
            if (string.IsNullOrEmpty(flagsString))
                return new List<VehicleRegistrationFlagDto>();

            // remove spaces and '*' characters
            var stringFlags = RemoveDelimiters(flagsString);

            // Characters are paired by position: "AB CD*E" becomes "ABCDE", giving "AB" and "CD",
            // and the unpaired trailing "E" is dropped.
            int startIndex = 0;
            int endIndex = 0;
            var stringCodes = new List<string>();

            // loop through each character in the stringFlags
            for (var index = 1; index <= stringFlags.Length; index++)
            {
                // on an odd number, get the start code
                if ((index % 2) != 0)
                {
                    startIndex = index;
                }
                else
                {
                    endIndex = index;
                }

                // on the even number, get the end code
                // to get the full test combination code
                if (endIndex > startIndex)
                {
                    // Only an even position closes a pair, because endIndex then exceeds the
                    // preceding odd startIndex.
                    stringCodes.Add($"{stringFlags[startIndex - 1]}{stringFlags[endIndex - 1]}");
                }
            }

            // Results follow the order of All, unknown codes are ignored, and a repeated code
            // yields one entry.
            return VehicleRegistrationFlags.All.Where(x => stringCodes.Any(z => z == x.Code))
                .ToList();
        }

        /// <summary>
        /// Any whitespace character, not only spaces, is removed before the asterisks.
        /// </summary>
        private static string RemoveDelimiters(string flagsString) =>
            new string(flagsString.ToCharArray()
                .Where(c => !char.IsWhiteSpace(c))
                .ToArray()).Replace("*", string.Empty);
    }
}
