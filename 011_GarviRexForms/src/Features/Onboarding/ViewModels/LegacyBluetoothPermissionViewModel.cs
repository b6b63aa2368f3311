/*
 * Legacy Bluetooth onboarding step. It is presented with location-permission texts and image, and
 * asks for the Bluetooth permission service's permission through the shared permission base.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Features.Permission.Services;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.PlatformServices;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.Onboarding.ViewModels
{
    public class LegacyBluetoothPermissionViewModel : OnboardingPermissionViewModel
    {
        public override string Title { get; set; } = "Location Permission";

        public override string Description { get; set; } =
            @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Maecenas ullamcorper nunc arcu, vitae lacinia dolor accumsan id. Mauris porta erat non tincidunt dapibus. Curabitur feugiat turpis sit amet velit varius, in pretium ex aliquet. Sed lectus est, ultrices ut varius eu, fringilla eu elit. Maecenas bibendum tristique purus, vel fermentum dolor sodales non.";

        public override string ImageSource { get; set; } = "location_permission";

        public LegacyBluetoothPermissionViewModel(ISettingsService settingsService, BluetoothPermissionService permissionService)
            : base(settingsService, permissionService)
        {
        }

        public override async Task<bool> IsCompleted()
        {
            // On devices that DeviceHelper does not class as legacy Bluetooth, the step is always
            // done and the permission is never checked, because the OR short-circuits. On legacy
            // devices it is done only once the status is Granted.
            return !DeviceHelper.IsLegacyBluetooth() || await permissionService.CheckStatus() == PermissionStatus.Granted;
        }
    }
}
