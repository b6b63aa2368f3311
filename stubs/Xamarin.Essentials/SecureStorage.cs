// Stand-in for the Xamarin.Essentials package's SecureStorage: values kept in
// Platform.DataFolder/securestorage.json. There is no key store here, so the file is the protection:
// keep the data folder private to the user running the host.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private static readonly FileStore Store = new FileStore("securestorage.json");

        /// <summary>The stored value, or null when the key is not there.</summary>
        public static Task<string> GetAsync(string key) => Task.FromResult(Store.Get(key));

        public static Task SetAsync(string key, string value)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            Store.Set(key, value);
            return Task.CompletedTask;
        }

        public static bool Remove(string key) => Store.Remove(key);

        public static void RemoveAll() => Store.Clear();
    }
}
