/*
 * Declares wildlife shortcuts that open SMS, the phone dialer, or the tags and dashboard URLs.
 * Only the dialer call is synchronous.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Models.Wildlife;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.WildLife
{
    public interface IWildlifeService
    {
        Task<WildlifeResult> OpenSmsMessage();
        WildlifeResult OpenPhoneDialer();
        Task<WildlifeResult> OpenTagsUrl();
        Task<WildlifeResult> OpenDashboardUrl();
    }
}
