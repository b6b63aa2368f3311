/*
 * Loads a JSON file into a typed object by trying three sources in turn: a file on disk at the
 * given path, the app package through the injected file opener, and an embedded resource in the
 * assembly resolved from the App container. A stage that throws falls through to the next one, and
 * when every stage fails the caller gets default(T).
 */
using System;
using System.IO;
using System.Reflection;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.PlatformServices;
using Newtonsoft.Json;

namespace GarviRex.Forms.Helpers
{
    public class ContentLoader : IContentLoader
    {
        private readonly IFileOpener fileOpener;

        public ContentLoader(
            IFileOpener fileOpener)
        {
            this.fileOpener = fileOpener;
        }

        /// <summary>
        /// Loads appsettings.json as AppSettings and discards the object; it reports false only if
        /// an exception escapes LoadContent.
        /// </summary>
        public bool LoadAllContent()
        {
            try
            {
                LoadContent<AppSettings>("appsettings.json");

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public T LoadContent<T>(string jsonFileName)
        {
            var result = default(T);

            // A null, empty or whitespace name returns default(T) before any source is touched.
            if (string.IsNullOrWhiteSpace(jsonFileName))
            {
                return result;
            }

            if (File.Exists(jsonFileName))
            {
                try
                {
                    result = JsonConvert.DeserializeObject<T>(File.ReadAllText(jsonFileName));
                    return result;
                }
                catch (Exception e)
                {
                    // failed to load file
                }
            }

            // A stage that returns without throwing ends the search even when its deserialized
            // value is default, so later sources are not tried in that case.
            try
            {
                result = fileOpener.OpenAppPackageTextFile<T>(jsonFileName);
                return result;
            }
            catch (Exception e)
            {
                // failed to load file
                // ignore
            }

            try
            {
                var assembly = App.Resolve<Assembly>();
                result = fileOpener.OpenTextFileFromResource<T>(assembly, jsonFileName);
                return result;
            }
            catch (Exception e)
            {
                // failed to load file
                // ignore
            }

            // Failed to load existing file
            // Return default value
            return default(T);
        }
    }
}
