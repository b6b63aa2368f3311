/*
 * Opens a URL asynchronously and reports success as a bool.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Logging;
using Xamarin.Essentials;

namespace GarviRex.Forms.Services
{
    public interface IOpenUrlService
    {
        Task<bool> Open(string url);
    }
}
