/*
 * Builds the eligibility-check page around an injected view model, giving it this page's
 * navigation before binding it as the page's data context.
 */
using GarviRex.Forms.Configuration.Identifiers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.OrderWorkflow
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckEligibilityPage : ContentPage
    {
        public CheckEligibilityPage(CheckEligibilityViewModel viewModel)
        {
            // Loads the compiled XAML layout first, so its elements exist before the binding
            // context is set.
            InitializeComponent();
            viewModel.Navigation = this.Navigation;
            BindingContext = viewModel;
        }
    }
}
