/*
 * Code-behind for an onboarding item view whose base class is typed to MdlComingSoonViewModel.
 */
using GarviRex.Forms.Features.Onboarding.ViewModels;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Onboarding.Views;

public partial class MdlComingSoonView : OnboardingItemView<MdlComingSoonViewModel>
{
    public MdlComingSoonView()
    {
        // Loads the view's XAML markup, so named controls in it exist only after this call.
        InitializeComponent();
    }
}
