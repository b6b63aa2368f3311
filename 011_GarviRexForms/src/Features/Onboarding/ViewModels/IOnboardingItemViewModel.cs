/*
 * Describes one onboarding screen's view model: a bindable title, description and image source,
 * next and previous commands, hooks for appearing and for the app returning to the foreground, and
 * an async completion check.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Forms.Features.Shared;

namespace GarviRex.Forms.Features.Onboarding.ViewModels
{
    public interface IOnboardingItemViewModel
    {
        string Title { get; set; }
        string Description { get; set; }
        string ImageSource { get; set; }

        ICommand NextCommand { get; set; }
        ICommand PreviousCommand { get; set; }

        Task OnAppearing();
        Task OnAppForeground();
        Task<bool> IsCompleted();
    }
}
