// Stand-in for the Xamarin.Essentials package's Preferences: values kept in
// Platform.DataFolder/preferences/<sharedName>.json (DateTime as its ToBinary value).
using System;
using System.Globalization;
using System.IO;

namespace Xamarin.Essentials
{
    /// <summary>
    /// This stub has only string and DateTime overloads. The Essentials Preferences also stores
    /// bool, int, long, double and float values.
    /// </summary>
    public static class Preferences
    {
        private static FileStore Store(string sharedName) =>
            new FileStore(Path.Combine("preferences", (string.IsNullOrEmpty(sharedName) ? "default" : sharedName) + ".json"));

        public static bool ContainsKey(string key) => ContainsKey(key, null);

        public static bool ContainsKey(string key, string sharedName) => Store(sharedName).ContainsKey(key);

        public static void Remove(string key) => Remove(key, null);

        public static void Remove(string key, string sharedName) => Store(sharedName).Remove(key);

        public static void Clear() => Clear(null);

        public static void Clear(string sharedName) => Store(sharedName).Clear();

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, null);

        public static string Get(string key, string defaultValue, string sharedName) =>
            Store(sharedName).Get(key) ?? defaultValue;

        /// <summary>A null value removes the key.</summary>
        public static void Set(string key, string value) => Set(key, value, null);

        public static void Set(string key, string value, string sharedName)
        {
            if (value == null)
                Store(sharedName).Remove(key);
            else
                Store(sharedName).Set(key, value);
        }

        public static DateTime Get(string key, DateTime defaultValue) => Get(key, defaultValue, null);

        public static DateTime Get(string key, DateTime defaultValue, string sharedName)
        {
            var stored = Store(sharedName).Get(key);
            return stored == null ? defaultValue : DateTime.FromBinary(long.Parse(stored, CultureInfo.InvariantCulture));
        }

        public static void Set(string key, DateTime value) => Set(key, value, null);

        public static void Set(string key, DateTime value, string sharedName) =>
            Store(sharedName).Set(key, value.ToBinary().ToString(CultureInfo.InvariantCulture));
    }
}
