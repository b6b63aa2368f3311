/*
 * Welcome step for mDL onboarding that exposes two commands opening an external address through
 * IOpenUrlService, and has no description or image.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Services;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.Onboarding.ViewModels
{
    public class MdlWelcomeViewModel : OnboardingItemViewModel
    {
        /// <summary>
        /// Resolved from the App container when the instance is built, not passed through the
        /// constructor.
        /// </summary>
        private readonly IOpenUrlService urlService = App.Resolve<IOpenUrlService>();

        public override string Title { get; set; } = "Get Started with mDL";
        public override string Description { get; set; } = "";
        public override string ImageSource { get; set; } = "";

        public MdlWelcomeViewModel()
        {
            TutorialCommand = new AsyncCommand(OnTutorialCommand);
            InformationCommand = new AsyncCommand(OnInformationCommand);
        }

        public ICommand TutorialCommand { get; set; }
        public ICommand InformationCommand { get; set; }

        private async Task OnTutorialCommand()
        {
            await urlService.Open("https://mobile-id.example");
        }

        private async Task OnInformationCommand()
        {
            await urlService.Open("https://mobile-id.example");
        }

        public override Task<bool> IsCompleted()
        {
            // Always false, so navigation never skips this step.
            return Task.FromResult(false);
        }

        /// <summary>
        /// Returns Granted immediately without asking the platform. This class does not derive from
        /// the permission base, and nothing in it calls this.
        /// </summary>
        public Task<PermissionStatus> Request()
        {
            return Task.FromResult(PermissionStatus.Granted);
        }
    }
}
