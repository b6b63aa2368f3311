/*
 * A scanner page that exposes its binding context as a typed view model and runs OnTabAppearing
 * only on its first appearance.
 */
using GarviRex.Forms.Features.Scanner;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.License
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanLicensePage : ScannerPage {
        /// <summary>
        /// Stays false until the first OnTabAppearing call finishes; later appearances then skip
        /// it.
        /// </summary>
        bool hasAppeared = false;
        public ScanLicensePage()
        {
            InitializeComponent();
        }

        public ScanLicenseViewModel ViewModel
        {
            // Yields null when the binding context holds another type.
            get => BindingContext as ScanLicenseViewModel;
            set => BindingContext = value;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            if (!hasAppeared)
            {
                await OnTabAppearing();
                hasAppeared = true;
            }
        }
    }
}
