/*
 * Converts strings to enum values, parsing names case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Forms.Helpers
{
    public static class EnumHelper
    {
        public static T ConvertStringToEnum<T>(string s) where T : Enum
        {
            return (T)Enum.Parse(typeof(T), s, true);
        }

        public static List<T> ConvertStringsToEnums<T>(IEnumerable<string> strings) where T : Enum
        {
            // IsDefined matches exact names only. For a member Red, the string 'red' is dropped
            // here even though ConvertStringToEnum would accept it.
            return strings.Where(x => Enum.IsDefined(typeof(T), x)).Select(ConvertStringToEnum<T>).ToList();
        }
    }
}
