/*
 * Opens a URL with the system launcher and reports the outcome as a bool. It returns false for
 * null or empty input or when OpenAsync throws, and true otherwise.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace GarviRex.Forms.Services
{
    public class WebLinkService : IOpenUrlService
    {
        public async Task<bool> Open(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            try
            {
                await Launcher.OpenAsync(url);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
