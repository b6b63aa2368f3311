/*
 * Code-behind for an onboarding item view whose XAML is compiled at build time, typed to
 * MdlWelcomeViewModel through its generic base.
 */
namespace GarviRex.Forms.Features.Onboarding.Views;

using GarviRex.Forms.Features.Onboarding.ViewModels;
using Xamarin.Forms.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MdlWelcomeItemView : OnboardingItemView<MdlWelcomeViewModel>
{
    public MdlWelcomeItemView()
    {
        // Loads the compiled XAML; named elements declared in the markup stay null until this call
        // runs.
        this.InitializeComponent();
    }
}
