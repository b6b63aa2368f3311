/*
 * Collects driver's license details, either typed by hand or filled in from a scanned barcode on a
 * physical license. The constructor binds the supplied view model and builds one tap recognizer
 * for the audit number help. OnAppearing and OnDisappearing attach and detach the entry Completed
 * handlers and that recognizer, so they are live only while the page is shown. The scan button
 * pushes a scanner page whose BarcodeScanned event sends parsed fields back through
 * HandleBarcodeScanned into the view model. The cameraOpening flag stops a second scanner page
 * from being pushed until this page appears again.
 */
using System;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Controls.Views;
using GarviRex.Forms.Features.Scanner;
using GarviRex.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.License
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddLicensePage : ContentPage
    {
        /// <summary>
        /// Built once in the constructor so the same instance can be added in OnAppearing and
        /// removed in OnDisappearing.
        /// </summary>
        readonly TapGestureRecognizer auditHelpClicked;
        readonly AddLicensePageViewModel viewModel;

        /// <summary>
        /// Set when the scan button pushes the scanner page and cleared in OnAppearing, so repeated
        /// presses before this page reappears do nothing.
        /// </summary>
        bool cameraOpening;

        public AddLicensePage(AddLicensePageViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;
            // Gives the view model this page's navigation stack.
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;

            NavigationPage.SetBackButtonTitle(this, string.Empty);

            auditHelpClicked = new TapGestureRecognizer
            {
                Command = new Command(HandleAuditHelpClicked)
            };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            txtFirstName.Completed += HandleFirstNameCompleted;
            txtMiddleName.Completed += HandleMiddleNameCompleted;
            txtLastName.Completed += HandleLastNameCompleted;
            txtSuffix.Completed += HandleSuffixCompleted;
            txtDriverLicenseNumber.Completed += HandleDriverLicenseNumberCompleted;

            // Added here and removed in OnDisappearing, so showing the page again does not attach
            // the recognizer a second time.
            txtAuditHelp.GestureRecognizers.Add(auditHelpClicked);

            //allow back button to reopen camera now
            cameraOpening = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            txtFirstName.Completed -= HandleFirstNameCompleted;
            txtMiddleName.Completed -= HandleMiddleNameCompleted;
            txtLastName.Completed -= HandleLastNameCompleted;
            txtSuffix.Completed -= HandleSuffixCompleted;
            txtDriverLicenseNumber.Completed -= HandleDriverLicenseNumberCompleted;

            txtAuditHelp.GestureRecognizers.Remove(auditHelpClicked);
        }

        async void HandleBarcodeScanned(object sender, ParsedBarcodeContract vm)
        {
            // If any of these four fields is null or empty, the scan is rejected with an error
            // dialog and a log entry, and the view model is left unchanged.
            if (string.IsNullOrEmpty(vm.DriverLicenseNumber) || string.IsNullOrEmpty(vm.AuditNumber) ||
                string.IsNullOrEmpty(vm.FirstName) || string.IsNullOrEmpty(vm.LastName))
            {
                await DialogService.ShowError("The scanned barcode could not be recognized. Please make sure you're scanning a driver's license or state ID.", "Oops");

                App.Logger.LogError("Add License Scan - Could not parse required fields on back of physical license.");

                return;
            }

            viewModel.PopulateScannedLicenseData(vm);

            // Android phones scroll to 65% of the scroll view's height, so 800 gives 520. Other
            // phones scroll to the end of scrollToIndicator, and tablets and other idioms do not
            // scroll.
            if (Device.RuntimePlatform == Device.Android && Device.Idiom == TargetIdiom.Phone)
                await scrollView.ScrollToAsync(0, scrollView.Height * 0.65, true);
            else if (Device.Idiom == TargetIdiom.Phone)
                await scrollView.ScrollToAsync(scrollToIndicator, ScrollToPosition.End, true);
        }

        /// <summary>
        /// Shows a large popup with help text, an example image and a dismiss button.
        /// </summary>
        async void HandleAuditHelpClicked(object obj)
        {
            Popup popup = new Popup("auditNumberPopup", "Audit Number Help")
            {
                IsLargePopup = true
            };

            popup.AddText("The Audit Number is a four digit number typically located near your descriptive details (eye color, height, etc.). See example below.");

            popup.AddImage("auditNumberHelp");

            popup.AddDismiss();

            await popup.Show();
        }

        /// <summary>
        /// On iOS only, each Completed handler moves focus down the chain: first, middle, last,
        /// suffix, license number, then audit number.
        /// </summary>
        void HandleFirstNameCompleted(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
                txtMiddleName.Focus();
        }

        void HandleMiddleNameCompleted(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
                txtLastName.Focus();
        }

        void HandleLastNameCompleted(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
                txtSuffix.Focus();
        }

        void HandleSuffixCompleted(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
                txtDriverLicenseNumber.Focus();
        }

        void HandleDriverLicenseNumberCompleted(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
                txtAuditNumber.Focus();
        }

        async void HandleScanLicensePressed(object sender, EventArgs e)
        {
            if (!cameraOpening)
            {
                cameraOpening = true;

                ScanLicensePage page = new ScanLicensePage();
                // Each press creates a new scanner page and subscribes this page's handler to its
                // BarcodeScanned event.
                page.ViewModel.BarcodeScanned += HandleBarcodeScanned;
                page.ViewModel.Navigation = Navigation;

                await Navigation.PushAsync(page);
            }
        }
    }
}
