/*
 * Asynchronously turns a dynamic link into a decoded string.
 */
using System.Threading.Tasks;

namespace GarviRex.Forms.PlatformServices
{
    public interface IDynamicLinkDecoder
    {
        Task<string> DecodeDynamicLink(string link);
    }
}
