/*
 * Page lifecycle contract pairing a settable IsInitialized flag with initialize, returning and
 * disappearing async hooks.
 */
using System.Threading.Tasks;

namespace GarviRex.Forms.Features.Shared
{
    public interface IPageLifecycle
    {
        bool IsInitialized { get; set; }
        Task Initialize();
        Task OnInitialize();
        Task OnReturning();
        Task OnDisappearing();
    }
}
