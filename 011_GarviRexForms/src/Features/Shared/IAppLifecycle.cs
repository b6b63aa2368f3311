/*
 * Async hooks a component implements to react when the app goes to the background or the
 * foreground.
 */
using System.Threading.Tasks;

namespace GarviRex.Forms.Features.Shared
{
    public interface IAppLifecycle
    {
        Task OnAppBackground();
        Task OnAppForeground();
    }
}
