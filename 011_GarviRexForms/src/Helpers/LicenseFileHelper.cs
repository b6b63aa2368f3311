/*
 * Manages a cached license image in the personal folder, downloading it through the API service
 * and writing the bytes over any earlier copy.
 */
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Network;

namespace GarviRex.Forms.Helpers
{
    public static class LicenseFileHelper
    {
        public static string GetLicenseFilePath()
        {
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "license-rendering.png");
        }

        public static bool LicenseFileExists()
        {
            return File.Exists(GetLicenseFilePath());
        }

        public static void DeleteLicenseFile()
        {
            if (LicenseFileExists())
            {
                File.Delete(GetLicenseFilePath());
            }
        }

        /// <summary>
        /// Returns false when the API call yields null. With no LicenseState it still returns true
        /// but writes nothing; otherwise it overwrites the file with the response content.
        /// </summary>
        public static async Task<bool> CacheLicenseFile(IService<IApiClient> apiService, bool showLoading = true, bool showErrors = false)
        {
            var result = await apiService.Execute(
                c => c.GetLicenseRendering(),
                showLoading: showLoading,
                showErrors: showErrors);

            if (result != null)
            {
                if (App.LicenseState == null) return true;

                var contents = await result.ReadAsByteArrayAsync();
                File.WriteAllBytes(GetLicenseFilePath(), contents);

                return true;
            }

            return false;
        }
    }
}
