/*
 * Code-behind for an onboarding view with compiled XAML, typed to FacialMatchViewModel through its
 * generic base.
 */
namespace GarviRex.Forms.Features.Onboarding.Views;

using ViewModels;

using Xamarin.Forms.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FacialMatchView : OnboardingItemView<FacialMatchViewModel>
{
    public FacialMatchView()
    {
        // Builds the controls declared in XAML; named elements stay null until this runs.
        InitializeComponent();
    }
}
