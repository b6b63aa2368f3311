/*
 * Wraps Xamarin.Essentials SecureStorage so that a failure in any storage call is logged and
 * swallowed: reads then return null, and writes or deletes do nothing. GetObject and StoreObject
 * add JSON serialization on top of GetAsync, SetAsync and Delete. A null or empty stored value
 * reads back as null, and storing null removes the key.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Essentials;
using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.Data
{
    public static class SecureStorageService
    {
        public static async Task<string> GetAsync(string key)
        {
            try
            {
                return await SecureStorage.GetAsync(key);
            }
            catch (Exception ex)
            {
                App.Logger.LogException(ex, null);
                // Callers cannot tell a storage failure from a missing key, since both return
                // null.
                return null;
            }
        }

        public static async Task SetAsync(string key, string value)
        {
            try
            {
                await SecureStorage.SetAsync(key, value);
            }
            catch (Exception ex)
            {
                App.Logger.LogException(ex, null);
            }
        }

        public static void Delete(string key)
        {
            try
            {
                SecureStorage.Remove(key);
            }
            catch (Exception ex)
            {
                App.Logger.LogException(ex, null);
            }
        }

        public static void DeleteAll()
        {
            try
            {
                SecureStorage.RemoveAll();
            }
            catch (Exception ex)
            {
                App.Logger.LogException(ex, null);
            }
        }

        public static async Task<T> GetObject<T>(string key) where T : class
        {
            var value = await GetAsync(key);

            if (!string.IsNullOrEmpty(value))
            {
                // Deserialization is outside the try blocks, so a malformed stored string throws
                // to the caller.
                return JsonConvert.DeserializeObject<T>(value);
            }

            return null;
        }

        public static async Task StoreObject<T>(string key, T entity) where T : class
        {
            if (entity == null)
            {
                // Storing null deletes the key instead of writing the JSON text null.
                Delete(key);
                return;
            }

            var value = JsonConvert.SerializeObject(entity);
            await SetAsync(key, value);
        }
    }
}
