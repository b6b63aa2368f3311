/*
 * Onboarding page whose XAML is compiled at build time, with its generic base typed to
 * BluetoothPermissionViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarviRex.Forms.Features.Onboarding.ViewModels;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.Onboarding.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BluetoothPermissionView : OnboardingItemView<BluetoothPermissionViewModel>
    {
        public BluetoothPermissionView()
        {
            // Builds the element tree from the XAML, so named elements exist only after this call.
            InitializeComponent();
        }    
    }
}
