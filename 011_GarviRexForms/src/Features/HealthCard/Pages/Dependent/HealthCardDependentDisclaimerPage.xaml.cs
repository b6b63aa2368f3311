/*
 * Builds the compiled page and sets the view model's Navigation before binding, so the pushes and
 * pops it makes start from this page.
 */
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.HealthCard.Pages.Dependent
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthCardDependentDisclaimerPage : BaseContentPage
    {
        public HealthCardDependentDisclaimerPage(HealthCardDependentDisclaimerPageViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }
    }
}
