/*
 * Code-behind for a compiled XAML page that takes its view model through the constructor and
 * passes it to the base page.
 */
using GarviRex.Forms.Features.Onboarding.ViewModels;
using GarviRex.Forms.Features.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Mdl.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MdlOnboardingPage : BasePage
    {
        public MdlOnboardingPage(MdlOnboardingPageViewModel vm) : base(vm)
        {
            // Builds the controls declared in XAML; this runs only after the base constructor has
            // already received the view model.
            InitializeComponent();
        }
    }
}
