/*
 * Parses enums from text and expands flag values. A comma-separated string becomes an array of the
 * entries that parse, and a flags value becomes the defined members it contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Extensions
{
    public static class EnumExtensions
    {
        public static T[] ToEnumArray<T>(this string value, T[] fallbackValue) where T : struct
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return fallbackValue;
            }

            // Empty pieces such as "A,,B" are dropped. If every entry fails to parse, the result
            // is an empty array, not the fallback.
            var enumValues = value.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            var enumList = new List<T>(enumValues.Length);

            foreach (var enumValue in enumValues)
            {
                if (System.Enum.TryParse<T>(enumValue, out T result))
                {
                    enumList.Add(result);
                }
            }

            return enumList.ToArray();
        }

        /// <summary>
        /// A member is yielded when all its bits are set in e. A zero-valued member is always
        /// included. For example, with None=0, Read=1 and Write=2, Read yields None and Read.
        /// </summary>
        public static IEnumerable<T> ToEnumerable<T>(this T e) where T : System.Enum => System.Enum.GetValues(e.GetType()).Cast<T>().Where(x => e.HasFlag(x));
    }

}
