/*
 * Lets the user fill in a vehicle registration support request by scanning a registration barcode.
 * The constructor binds the view model and gives it this page's navigation. The scan button pushes
 * a scan page and subscribes HandleBarcodeScanned to its view model. That handler checks the
 * scanned data, rejects VINs already on the account, copies the vehicle details into the view
 * model and marks it scanned. The appearing and disappearing overrides reset the tap guard and
 * clear any photo.
 */
using System;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Configuration.Identifiers;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Scan;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.List
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleRegistrationSupportRequest : ContentPage
    {
        private readonly VehicleRegistrationSupportRequestViewModel viewModel;
        /// <summary>
        /// Set when the scan page is pushed and cleared in OnAppearing, so each visit to this page
        /// opens at most one scan page.
        /// </summary>
        private bool cameraOpening;

        public VehicleRegistrationSupportRequest(VehicleRegistrationSupportRequestViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponent();

            // Lets the view model push and pop pages on this page's navigation stack.
            viewModel.Navigation = Navigation;

            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs again on return from the scan page, so the scan button works on the next visit.
            this.cameraOpening = false;
        }

        protected override void OnDisappearing()
        {
            // Clear the image and reduce memory footprint after navigating off the page.
            if (this.imgVehicleRegistration.Source != null)
            {
                // Xamarin.Forms also raises OnDisappearing when another page, such as the scan
                // page, is pushed on top, so a photo taken earlier is dropped then too.
                this.viewModel.Image = null;
                this.viewModel.UploadText = "Take Photo";
                this.viewModel.ImageSource = string.Empty;
            }

            base.OnDisappearing();
        }

        private async void HandleBarcodeScanned(object sender, VehicleRegistrationViewModel scannedDataModel)
        {
            if (scannedDataModel == null)
            {
                return;
            }

            // All three fields must be present; if any is empty, the view model is left unchanged.
            if (string.IsNullOrEmpty(scannedDataModel.VIN) ||
                string.IsNullOrEmpty(scannedDataModel.LicensePlateNumber) ||
                string.IsNullOrEmpty(scannedDataModel.Description.Year))
            {
                await DialogService.ShowError("The scanned barcode could not be recognized. Please make sure you're scanning a vehicle registration certificate.", "Oops");
                App.Logger.LogError("Vehicle Registration Scan - Could not parse required fields on vehicle registration.");
                return;
            }

            // Pre-validates a vehicle registration with the provided VIN.  Prevents duplicate entries.
            if (await this.viewModel.IsRegistrationAdded(scannedDataModel.VIN))
            {
                await DialogService.ShowError("This vehicle registration has already been added to your account. Return to the previous page and you will see it under the 'Added' tab.", "Oops");
                App.Logger.LogError("Vehicle Registration Scan - Registration already added to account.");
                return;
            }

            this.viewModel.VIN = scannedDataModel.VIN;
            this.viewModel.PlateNumber = scannedDataModel.LicensePlateNumber;

            this.viewModel.Make = scannedDataModel.Description?.Make ?? string.Empty;
            this.viewModel.Model = scannedDataModel.Description?.Model ?? string.Empty;
            // Only the date part is kept; for example, 5 March 2021 becomes "03/05/2021".
            this.viewModel.AcquiredDate = scannedDataModel.AcquiredDate?.Date.ToString("MM/dd/yyyy") ?? string.Empty;

            // Set last, after every field has been filled.
            this.viewModel.VRScanned = true;
        }

        private async void HandleScanButtonClicked(object sender, EventArgs e)
        {
            // Guard against multiple camera page pushes from rapid button tappage
            if (!this.cameraOpening)
            {
                this.cameraOpening = true;

                var registrationScanPage = new VehicleRegistrationScanPage();
                registrationScanPage.ViewModel.BarcodeScanned += HandleBarcodeScanned;
                registrationScanPage.ViewModel.Navigation = Navigation;

                // Page presentation
                await Navigation.PushAsync(registrationScanPage, false);
            }
        }
    }
}
