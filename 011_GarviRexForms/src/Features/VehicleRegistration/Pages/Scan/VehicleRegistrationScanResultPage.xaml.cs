/*
 * Scan-result page that binds its view model and hands it the page's Navigation. On each
 * appearance, it clears CameraOpening and pops itself once SupportTicketInitiated is set.
 */
using System;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Scan
{
    public partial class VehicleRegistrationScanResultPage : BaseContentPage
    {
        private readonly VehicleRegistrationScanResultPageViewModel viewModel;
        public VehicleRegistrationScanResultPage(VehicleRegistrationScanResultPageViewModel viewModel)
        {
            InitializeComponent();
            this.viewModel = viewModel;
            this.viewModel.Navigation = Navigation;
            BindingContext = this.viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including when pages pushed over this one are popped.
            this.viewModel.CameraOpening = false;
            if (this.viewModel.SupportTicketInitiated)
            {
                // Not awaited, so OnAppearing returns before the pop completes.
                Navigation.PopAsync();
            }
        }

        async void HandleScanBarcodePressed(object sender, EventArgs e)
        {
            await viewModel.OpenScanner();
        }
    }
}
