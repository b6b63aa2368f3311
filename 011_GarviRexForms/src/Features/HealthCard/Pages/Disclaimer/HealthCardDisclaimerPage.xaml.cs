/*
 * Loads the compiled disclaimer page, hands the view model this page's Navigation and binds the
 * page to it.
 */
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.HealthCard.Pages.Disclaimer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthCardDisclaimerPage : BaseContentPage
    {
        public HealthCardDisclaimerPage(HealthCardDisclaimerPageViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }
    }
}
