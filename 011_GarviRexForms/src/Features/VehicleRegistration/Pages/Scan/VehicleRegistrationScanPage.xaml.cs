/*
 * Vehicle registration scan page whose appearing handler runs the inherited OnTabAppearing step
 * only on first appearance, tracked by a flag.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Scan
{
    public partial class VehicleRegistrationScanPage : Scanner.CredentialScannerPage
    {
        private bool hasAppeared;

        public VehicleRegistrationScanPage()
        {
            InitializeComponent();
        }

        public VehicleRegistrationScanPageViewModel ViewModel
        {
            // Yields null rather than throwing when the binding context holds some other type,
            // because "as" is used instead of a cast.
            get => BindingContext as VehicleRegistrationScanPageViewModel;
            set => BindingContext = value;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (!hasAppeared)
            {
                await OnTabAppearing();
                // The flag is set only after the awaited step completes.
                hasAppeared = true;
            }
        }
    }
}
