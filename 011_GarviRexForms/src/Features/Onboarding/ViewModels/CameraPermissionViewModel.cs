/*
 * Camera permission onboarding step that sets the page texts and image and hands the camera
 * permission service to the shared permission base. It overrides no behaviour, so requesting, the
 * Granted completion check and the resume on foreground all come from that base.
 */
using GarviRex.Forms.Features.Permission.Services;
using GarviRex.Forms.PlatformServices;

namespace GarviRex.Forms.Features.Onboarding.ViewModels
{
    public class CameraPermissionViewModel : OnboardingPermissionViewModel
    {
        public override string Title { get; set; } = "Camera Permission";

        public override string Description { get; set; } =
            @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Maecenas ullamcorper nunc arcu, vitae lacinia dolor accumsan id. Mauris porta erat non tincidunt dapibus. Curabitur feugiat turpis sit amet velit varius, in pretium ex aliquet. Sed lectus est, ultrices ut varius eu, fringilla eu elit. Maecenas bibendum tristique purus, vel fermentum dolor sodales non.";

        public override string ImageSource { get; set; } = "camera_permission";

        public CameraPermissionViewModel(ISettingsService settingsService, CameraPermissionService permissionService)
            : base(settingsService, permissionService)
        {
        }
    }
}
