/*
 * Converts strings and flag values into enum values without throwing on bad input.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Extensions
{
    public static class EnumExtensions
    {
        public static T[] ToEnumArray<T>(this string value, T[] fallbackValue) where T : struct
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return fallbackValue;
            }

            // Empty pieces from doubled commas are dropped; pieces that fail to parse are skipped
            // silently, so input with no valid pieces returns an empty array, not the fallback.
            // Enum.TryParse also accepts numeric text, even for numbers that name no member.
            var stringValues = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var enumList = new List<T>(stringValues.Length);
            foreach (var enumValue in stringValues)
            {
                if (Enum.TryParse(enumValue, out T result))
                {
                    enumList.Add(result);
                }
            }

            return enumList.ToArray();
        }

        public static IEnumerable<T> ToEnumerable<T>(this T e) where T : Enum
        {
            // Every member whose bits are set in the value is returned; a member equal to zero is
            // always included, because HasFlag of zero is true for any value.
            return Enum.GetValues(e.GetType()).Cast<T>().Where(x => e.HasFlag(x));
        }

        public static TEnum? ToEnum<TEnum>(this string enumString, bool ignoreCase = false) where TEnum : struct
        {
            // A failed parse returns the zero value of TEnum, not null, so this method never
            // returns null.
            return Enum.TryParse(enumString, ignoreCase, out TEnum result) == false ? default(TEnum) : result;
        }
    }
}
