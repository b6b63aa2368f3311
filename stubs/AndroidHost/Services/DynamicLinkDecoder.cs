// Stands in for 010's PlatformServices/DynamicLinkDecoder (Firebase Dynamic Links). Firebase is not
// reachable from here, so only what a link itself carries is decoded: a long dynamic link's "link"
// parameter is its target. Any other link gives null, as Firebase does when it finds no target.
using System;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.PlatformServices;

namespace GarviRex.AndroidHost.Services
{
    class DynamicLinkDecoder : IDynamicLinkDecoder
    {
        public Task<string> DecodeDynamicLink(string link)
        {
            if (!Uri.TryCreate(link, UriKind.Absolute, out var uri) || string.IsNullOrEmpty(uri.Query))
                return Task.FromResult<string>(null);
            var target = uri.Query.TrimStart('?').Split('&')
                .Select(pair => pair.Split('=', 2))
                .Where(pair => pair.Length == 2 && pair[0] == "link")
                .Select(pair => Uri.UnescapeDataString(pair[1].Replace('+', ' ')))
                .FirstOrDefault();
            return Task.FromResult(target);
        }
    }
}
