/*
 * Title-cases text in the current culture.
 */
using System.Globalization;
using System;

namespace GarviRex.Forms.Helpers
{
    public static class StringExtensions
    {
        public static string ToTitleCase(this string title)
        {
            // Lowercasing first matters because ToTitleCase leaves all-caps words unchanged; null
            // becomes an empty string.
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase((title?.ToLower() ?? string.Empty));
        }

    }
}
