/*
 * Content page that gives its navigation to the injected view model, binds to it, and forwards
 * appearing to it.
 */
using GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleRegistrationRenewalDetailsPage : ContentPage
    {
        readonly VehicleRegistrationRenewalDetailsPageViewModel viewModel;

        public VehicleRegistrationRenewalDetailsPage(VehicleRegistrationRenewalDetailsPageViewModel viewModel)
        {
            // Set before binding so the view model can navigate from this page.
            viewModel.Navigation = Navigation;
            this.viewModel = viewModel;

            InitializeComponent();
            BindingContext = viewModel;
        }

        protected override async void OnAppearing()
        {
            // The base handler runs only after the view model's appearing work finishes.
            await viewModel.OnAppearing();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Makes the background layout transparent whenever the page disappears.
            backgroundLayout.BackgroundColor = Color.Transparent;
            base.OnDisappearing();
        }
    }
}
