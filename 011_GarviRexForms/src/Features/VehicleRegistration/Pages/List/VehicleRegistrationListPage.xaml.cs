/*
 * Sets up the vehicle registration list page: it hands the view model to the base page, gives the
 * added and removed lists their item templates, clears the back button title, and sizes the tab
 * indicator and strip to one third of the usable screen width.
 */
using GarviRex.Forms.Features.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.List
{
    public partial class VehicleRegistrationListPage : BasePage
    {
        public VehicleRegistrationListPage(VehicleRegistrationListPageViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
            addedCollection.ItemTemplate = new DataTemplate(CreateVehicleRegistrationItem);
            removedCollection.ItemTemplate = new DataTemplate(LoadVehicleRegistrationItemTemplate);
            NavigationPage.SetBackButtonTitle(this, string.Empty);

            // Pixel width divided by density gives device-independent units, which is what
            // WidthRequest takes; for example, 1080 px at density 3 gives 360.
            double screenWidth = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
            double margins = slidingTabView.Margin.Left + slidingTabView.Margin.Right;
            // With 360 wide and 16 of margins, this gives (360 - 16 - 4) / 3 ≈ 113.3.
            slidingTabView.TabIndicatorView.WidthRequest = (screenWidth - margins - 4) / 3;
            slidingTabView.TabStripBackgroundView.WidthRequest = (screenWidth - margins - 4) / 3;
        }
    }
}
