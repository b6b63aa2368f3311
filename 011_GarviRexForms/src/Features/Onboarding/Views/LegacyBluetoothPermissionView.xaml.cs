/*
 * Code-behind for a build-time-compiled XAML onboarding view whose base class takes
 * LegacyBluetoothPermissionViewModel as type argument.
 */
using GarviRex.Forms.Features.Onboarding.ViewModels;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Onboarding.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LegacyBluetoothPermissionView : OnboardingItemView<LegacyBluetoothPermissionViewModel>
{
    public LegacyBluetoothPermissionView()
    {
        // Builds the XAML-declared elements; named elements stay null until this runs.
        InitializeComponent();
    }
}
