/*
 * Shows the vehicle registration certificate: the constructor gives the injected view model this
 * page's Navigation and binds to it. Each appearance scales the image container to the page's free
 * height, awaits the view model's own OnAppearing, then on iOS fills the shared page insets once.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Certificate
{
    public partial class VehicleRegistrationCertificatePage : BaseContentPage
    {
        readonly VehicleRegistrationCertificatePageViewModel viewModel;
        
        public VehicleRegistrationCertificatePage(VehicleRegistrationCertificatePageViewModel viewModel)
        {
            InitializeComponent();
            
            this.viewModel = viewModel;
            
            this.viewModel.Navigation = Navigation;

            BindingContext = viewModel;
        }

        protected override async void OnAppearing()
        {
            var screenWidth = GarviRex.Forms.Configuration.App.ScreenWidth - grid.Padding.Left;
            var screenHeight = Height;

            var lastRowHeight = grid.RowDefinitions.LastOrDefault()?.Height.Value;
            var imageHeight = screenHeight - lastRowHeight;

            // Scale is free height over width; with no grid rows imageHeight is null and 64 is
            // used, e.g. 64 / 320 = 0.2.
            imageContainer.Scale = (imageHeight ?? 64) / screenWidth;

            await viewModel.OnAppearing();
            
            if (Device.RuntimePlatform == Device.iOS)
            {
                // Insets are read only while the shared value is still empty, so the first iOS
                // page to appear sets them for later pages.
                if (GarviRex.Forms.Configuration.App.PageInsets.IsEmpty)
                {
                    GarviRex.Forms.Configuration.App.PageInsets = On<Xamarin.Forms.PlatformConfiguration.iOS>().SafeAreaInsets();
                }
            }
        }
    }
}
