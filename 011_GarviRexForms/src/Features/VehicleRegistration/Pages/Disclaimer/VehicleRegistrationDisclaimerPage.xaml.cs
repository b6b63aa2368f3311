/*
 * Disclaimer page for vehicle registration that gives its view model this page's Navigation before
 * making it the binding context.
 */
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Disclaimer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleRegistrationDisclaimerPage : BaseContentPage
    {
        public VehicleRegistrationDisclaimerPage(VehicleRegistrationDisclaimerPageViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }
    }
}
