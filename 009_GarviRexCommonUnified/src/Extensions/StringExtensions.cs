/*
 * Shortens a display name step by step until a caller-supplied fit test passes, and adds small
 * string conversions. NameTruncate first closes the spaces around hyphens, then drops apostrophes,
 * then collapses pairs of adjacent letters. It runs the fit test after every single change and
 * returns the first version that fits.
 */
using System;
using System.Text.RegularExpressions;

namespace GarviRex.Common.Unified.Extensions
{
    public static class StringExtensions
    {
        private static readonly Regex HyphenSpacesRegex = new Regex("( \\-|\\- )", RegexOptions.RightToLeft | RegexOptions.Compiled);
        private static readonly Regex ApostrophesRegex = new Regex("\'", RegexOptions.RightToLeft | RegexOptions.Compiled);
        /// <summary>
        /// Matches two adjacent characters that are neither hyphen nor space; RightToLeft makes
        /// every replacement hit the rightmost such pair.
        /// </summary>
        private static readonly Regex ExtraCharactersRegex = new Regex("[^- ]{2}", RegexOptions.RightToLeft | RegexOptions.Compiled);

        public static string NameTruncate(this string name, Func<string, bool> textFitsTest)
        {
            string result;
            if (string.IsNullOrWhiteSpace(name))
            {
                return String.Empty;
            }

            if (textFitsTest(name))
            {
                return name;
            }

            result = name;
            // Each pass replaces only the rightmost match, so the test runs after every
            // one-character step, e.g. 'Ann - Lee' becomes 'Ann -Lee', then 'Ann-Lee'.
            while (HyphenSpacesRegex.IsMatch(result))
            {
                result = HyphenSpacesRegex.Replace(result, "-", 1);
                if (textFitsTest(result))
                {
                    return result;
                }
            }

            var rm = result;
            while (ApostrophesRegex.IsMatch(rm))
            {
                rm = ApostrophesRegex.Replace(rm, string.Empty, 1);
                if (textFitsTest(rm))
                {
                    return rm;
                }
            }

            while (ExtraCharactersRegex.IsMatch(rm))
            {
                // Keeps the first character of the rightmost pair, e.g. 'Ann Lee' becomes 'Ann
                // Le', then 'Ann L', then 'An L', then 'A L'.
                var match = ExtraCharactersRegex.Match(rm).Value.Substring(0, 1);
                rm = ExtraCharactersRegex.Replace(rm, match, 1);
                if (textFitsTest(rm))
                {
                    return rm;
                }
            }

            // If nothing fits, returns the shortest form reached, where no two letters are
            // adjacent, even though it still fails the test.
            return rm;
        }

        public static bool ToBoolean(this string s)
        {
            bool result;

            // TryParse leaves result false on failure, so null or unparsable text yields false.
            bool.TryParse(s, out result);

            return result;
        }
        
        public static string ConvertNullToEmptyString(this string value)
        {
            return value ?? string.Empty;
        }        
        
    }

}
