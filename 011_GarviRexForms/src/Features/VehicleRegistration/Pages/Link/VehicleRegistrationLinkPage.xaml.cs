/*
 * Lets the user open a barcode scanner page and fill the bound view model from a scanned vehicle
 * registration. OpenScanner pushes a new scan page and subscribes HandleBarcodeScanned to its view
 * model's BarcodeScanned event. The handler checks the required fields, passes the data to the
 * view model and scrolls on phones. The cameraOpening flag stops repeat pushes until this page
 * appears again.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Entries;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Scan;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Link
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleRegistrationLinkPage : BaseContentPage
    {
        private readonly VehicleRegistrationLinkPageViewModel viewModel;

        /// <summary>
        /// Set by OpenScanner and cleared in OnAppearing, so extra taps before the scan page
        /// returns do not push another scanner.
        /// </summary>
        bool cameraOpening;

        public VehicleRegistrationLinkPage(VehicleRegistrationLinkPageViewModel viewModel)
        {
            InitializeComponent();
            this.viewModel = viewModel;
            // Gives the view model this page's navigation stack so it can navigate on its own.
            viewModel.Navigation = this.Navigation;
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on return from the scan page too, which re-enables the scan button.
            this.cameraOpening = false;
        }

        private async void HandleBarcodeScanned(object sender, VehicleRegistrationViewModel scannedDataModel)
        {
            if (scannedDataModel == null)
                return;

            // If any of the three fields is empty, nothing is copied into the view model.
            if (string.IsNullOrEmpty(scannedDataModel.VIN) 
                || string.IsNullOrEmpty(scannedDataModel.LicensePlateNumber)
                || string.IsNullOrEmpty(scannedDataModel.Description.Year))
            {
                await DialogService.ShowError("The scanned barcode could not be recognized. Please make sure you're scanning a vehicle registration certificate.");
                App.Logger.LogError("Add Vehicle Registration Scan - Could not parse required fields on vehicle registration.");
                return;
            }

            viewModel.PopulateScannedBarcodeData(scannedDataModel);

            if(Device.RuntimePlatform == Device.Android && Device.Idiom == TargetIdiom.Phone)
            {
                // Android phones scroll by offset: a height of 800 scrolls to y 520. Other phones
                // scroll to the indicator; tablets do not scroll.
                await scrollView.ScrollToAsync(0, scrollView.Height * 0.65, true);
            }
            else if (Device.Idiom == TargetIdiom.Phone)
            {
                await scrollView.ScrollToAsync(scrollToIndicator, ScrollToPosition.End, true);
            }
        }

        public async Task OpenScanner()
        {
            if (!this.cameraOpening)
            {
                this.cameraOpening = true;

                var page = new VehicleRegistrationScanPage();
                // Each open creates a fresh page, so the handler is attached only to that page's
                // view model.
                page.ViewModel.BarcodeScanned += HandleBarcodeScanned;
                page.ViewModel.Navigation = this.Navigation;

                await this.Navigation.PushAsync(page, false);
            }
        }

        private async void HandleScanBarcodePressed(object sender, EventArgs e)
        {
            await OpenScanner();
        }
    }
}
