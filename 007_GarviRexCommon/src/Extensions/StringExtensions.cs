using System;
using System.Text.RegularExpressions;

namespace GarviRex.Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// RightToLeft makes each single replacement below act on the last match, so a name is
        /// shortened from its end first.
        /// </summary>
        private static readonly Regex HyphenSpacesRegex = new Regex("( \\-|\\- )", RegexOptions.Compiled | RegexOptions.RightToLeft);
        private static readonly Regex ApostrophesRegex = new Regex("'", RegexOptions.Compiled | RegexOptions.RightToLeft);
        /// <summary>
        /// Matches two characters that are neither hyphen nor space, so each word keeps at least
        /// its first letter.
        /// </summary>
        private static readonly Regex ExtraCharactersRegex = new Regex("[^- ]{2}", RegexOptions.Compiled | RegexOptions.RightToLeft);

        /// <summary>
        /// This will incrementally truncate a name to fit a specific sized area in the license. 
        /// Pass in a function that tests whether the text fits the area.
        /// </summary>
        public static string NameTruncate(this string name, Func<string, bool> textFitsTest)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return string.Empty;
            }

            // if it fits then return
            if (textFitsTest(name))
            {
                return name;
            }

            var currentTest = name;

            // First, remove spaces around hyphens
            while (HyphenSpacesRegex.IsMatch(currentTest))
            {
                currentTest = HyphenSpacesRegex.Replace(currentTest, "-", 1);
                if (textFitsTest(currentTest))
                {
                    return currentTest;
                }
            }

            // Then, remove apostrophes
            while (ApostrophesRegex.IsMatch(currentTest))
            {
                currentTest = ApostrophesRegex.Replace(currentTest, string.Empty, 1);
                if (textFitsTest(currentTest))
                {
                    return currentTest;
                }
            }

            // Next, decrement to get to the abbreviation
            while (ExtraCharactersRegex.IsMatch(currentTest))
            {
                // Keeps the first of the two matched characters, dropping the second; "Smith"
                // shrinks from the right until only "S" remains.
                var find = ExtraCharactersRegex.Match(currentTest).Value.Substring(0, 1);
                currentTest = ExtraCharactersRegex.Replace(currentTest, find, 1);
                if (textFitsTest(currentTest))
                {
                    return currentTest;
                }
            }

            // Last resort: Name still does not fit. Return the most truncated form
            return currentTest;
        }

        public static bool ToBoolean(this string s)
        {
            // Unparseable or null text leaves isTrue false, so anything but "true" in any case
            // reads as false.
            bool.TryParse(s, out bool isTrue);

            return isTrue;
        }
    }
}
