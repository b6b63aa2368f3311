/*
 * Combines the page and app lifecycle contracts with a settable Xamarin.Forms navigation
 * reference.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Shared
{
    public interface IBasePageViewModel : IPageLifecycle, IAppLifecycle
    {
        INavigation Navigation { get; set; }
    }
}
