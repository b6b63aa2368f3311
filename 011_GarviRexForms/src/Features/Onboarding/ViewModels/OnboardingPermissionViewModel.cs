/*
 * Shared logic for onboarding steps that need a device permission. Next requests the permission
 * and routes the result, and returning to the app advances the step once the status is Granted.
 * Completion is the same Granted check, so navigation skips permissions already given.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Permission.Services;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.PlatformServices;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Onboarding.ViewModels
{
    public abstract class OnboardingPermissionViewModel : OnboardingItemViewModel
    {
        private readonly ISettingsService settingsService;
        protected readonly IPermissionService permissionService;

        public override string NextText { get; set; } = "Accept";

        public override string PreviousText { get; set; } = "Deny";

        protected OnboardingPermissionViewModel(
            ISettingsService settingsService,
            IPermissionService permissionService)
        {
            this.settingsService = settingsService;
            this.permissionService = permissionService;
        }

        public override async Task OnAppForeground()
        {
            var permissionStatus = await permissionService.CheckStatus();

            if (permissionStatus == PermissionStatus.Granted)
            {
                // Runs OnNextCommand, which requests again; a Granted result then advances through
                // OnAccepted.
                NextCommand?.Execute(null);
            }
        }

        public override async Task<bool> IsCompleted()
        {
            return await permissionService.CheckStatus() == PermissionStatus.Granted;
        }

        public virtual Task<PermissionStatus> Request()
        {
            return permissionService.Request();
        }

        public override async Task OnNextCommand()
        {
            var permissionStatus = await Request();

            // A Denied result keeps the user on this step and only offers to open the device
            // settings; after granting there, the foreground handler advances.
            if (permissionStatus == PermissionStatus.Denied)
            {
                var answer = await DialogService.ShowConfirm("Permission Denied",
                    "In order to continue, you'll need to enable this permission through your device settings",
                    "Open Settings", "Cancel");

                if (answer) settingsService.OpenSettings();

                return;
            }

            // Any status other than Granted or Denied, such as Restricted or Unknown, goes to
            // OnDenied.
            if (permissionStatus == PermissionStatus.Granted)
            {
                await OnAccepted();
            }
            else
            {
                await OnDenied();
            }
        }

        public virtual Task OnAccepted()
        {
            MessagingCenter.Send(App.MessageCenterSubscriber, "OnboardingNext");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends a cancel message, unlike OnCancel in the base class, which sends the previous
        /// message.
        /// </summary>
        public virtual Task OnDenied()
        {
            MessagingCenter.Send(App.MessageCenterSubscriber, "OnboardingCancel");
            return Task.CompletedTask;
        }
    }
}
