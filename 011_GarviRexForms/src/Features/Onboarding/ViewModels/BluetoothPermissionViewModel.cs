/*
 * Bluetooth permission onboarding step. It supplies the texts and image for the page and passes
 * the Bluetooth permission service to the shared permission base, which handles requesting, denial
 * and resuming.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Features.Permission.Services;
using GarviRex.Forms.PlatformServices;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.Onboarding.ViewModels
{
    public class BluetoothPermissionViewModel : OnboardingPermissionViewModel
    {
        public override string Title { get; set; } = "Bluetooth Permission";

        public override string Description { get; set; } =
            @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Maecenas ullamcorper nunc arcu, vitae lacinia dolor accumsan id. Mauris porta erat non tincidunt dapibus. Curabitur feugiat turpis sit amet velit varius, in pretium ex aliquet. Sed lectus est, ultrices ut varius eu, fringilla eu elit. Maecenas bibendum tristique purus, vel fermentum dolor sodales non.";

        public override string ImageSource { get; set; } = "bluetooth_permission";

        public BluetoothPermissionViewModel(ISettingsService settingsService, BluetoothPermissionService permissionService)
            : base(settingsService, permissionService)
        {
        }

        /// <summary>
        /// The step counts as done only when the service reports Granted, so navigation skips it
        /// then and stops on it for Denied, Unknown or any other status.
        /// </summary>
        public override async Task<bool> IsCompleted()
        {
            return await permissionService.CheckStatus() == PermissionStatus.Granted;
        }
    }
}
