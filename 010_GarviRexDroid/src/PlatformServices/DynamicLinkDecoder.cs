/*
 * Resolves a link string through Firebase Dynamic Links and returns the link it carries.
 */
using Android.Net;
using Firebase.DynamicLinks;
using GarviRex.Droid.Helpers;
using GarviRex.Forms.PlatformServices;
using System.Threading.Tasks;

namespace GarviRex.Droid.PlatformServices
{
    class DynamicLinkDecoder : IDynamicLinkDecoder
    {
        public async Task<string> DecodeDynamicLink(string link)
        {
            var data = await FirebaseDynamicLinks.Instance.GetDynamicLink(Uri.Parse(link)).ToAwaitableTask();
            // Returns null when the result isn't link data or holds no link.
            return (data as PendingDynamicLinkData)?.Link?.ToString();
        }
    }
}
