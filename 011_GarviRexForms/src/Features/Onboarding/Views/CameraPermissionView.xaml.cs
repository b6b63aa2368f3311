/*
 * Code-behind for the XAML camera-permission onboarding view, typed to CameraPermissionViewModel
 * through the generic OnboardingItemView base.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GarviRex.Forms;
using GarviRex.Forms.Features.Onboarding.ViewModels;

namespace GarviRex.Forms.Features.Onboarding.Views
{
    public partial class CameraPermissionView : OnboardingItemView<CameraPermissionViewModel>
    {
        public CameraPermissionView()
        {
            // Builds the controls declared in the paired XAML; named elements are unset before
            // this call.
            InitializeComponent();
        }
    }
}
