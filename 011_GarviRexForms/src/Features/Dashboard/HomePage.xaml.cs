/*
 * Runs the dashboard page that shows the license image with a tap prompt over it. The constructor
 * binds the view model and picks font and title sizes from the device idiom and screen height. The
 * overlay, image and prompt are sized to the license frame on the overlay's first size change.
 * Each appearance refreshes the view model and re-arms the tap that opens the license details.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Controls.Labels;
using GarviRex.Forms.Features.License.Pages.Details;
using GarviRex.Forms.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Dashboard
{
    public partial class HomePage : BaseContentPage
    {
        private readonly TapGestureRecognizer tapToViewClicked;
        private readonly HomePageViewModel viewModel;
        private LicenseDetailsPage licenseDetailsPage;

        public HomePage()
        {
            InitializeComponent();
            viewModel = App.Resolve<HomePageViewModel>();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;

            imgOverlay.SizeChanged += HandleImgOverlaySizeChanged;

            tapToViewClicked = new TapGestureRecognizer
            {
                Command = new Command(HandleTapToViewClicked)
            };

            NavigationPage.SetBackButtonTitle(this, string.Empty);

            if (Device.Idiom == TargetIdiom.Tablet && Device.RuntimePlatform == Device.iOS)
            {
                lblTapLicense.FontSize = 32;
            }
            else
            {
                lblTapLicense.FontSize = 20;
            }

            // Short screens shrink the title to a fifth of their height, so a 600-unit screen gets
            // a title height of 120.
            if (App.ScreenHeight < 683)
            {
                homeTitle.HeightRequest = App.ScreenHeight * 0.2;
            }
        }

        private void HandleImgOverlaySizeChanged(object sender, System.EventArgs e)
        {
            ResizeLicenseLayout();
        }

        private void ResizeLicenseLayout()
        {
            // Unhooking first makes this run only once, so the size requests below cannot set it
            // off again.
            imgOverlay.SizeChanged -= HandleImgOverlaySizeChanged;
            imgOverlay.HeightRequest = licenseFrame.Height;
            imgOverlay.WidthRequest = licenseFrame.Width;

            imgLicense.HeightRequest = licenseFrame.Height;
            imgLicense.WidthRequest = licenseFrame.Width;

            // Taking off 20 matches the 10-unit left and right margins set next, which keeps the
            // prompt inside the overlay.
            lblTapLicense.WidthRequest = imgOverlay.Width - 20;

            lblTapLicense.Margin = new Thickness(10, 0, 10, 0);
            lblTapLicense.HorizontalOptions = LayoutOptions.CenterAndExpand;
            lblTapLicense.HorizontalTextAlignment = TextAlignment.Center;

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                licenseFrame.CornerRadius = 30;
                raldeviaFrame.Margin = new Thickness(20, 0, 20, -40);
                raldeviaLayout.HeightRequest = 70;
            }
        }

        public override async System.Threading.Tasks.Task OnTabAppearing()
        {
            base.OnTabAppearing();
            // The first tab appearance does a full refresh, and later ones only update labels and
            // button states.
            if (!viewModel.IsInitialized)
            {
                viewModel.IsInitialized = true;
                await viewModel.Refresh();
            }
            else
            {
                viewModel.UpdateLabelsAndButtonStates();
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            await viewModel.OnAppearing();
            imageLayout.InputTransparent = false;
            // Clearing before adding keeps a single recognizer no matter how often the page
            // appears.
            imageLayout.GestureRecognizers.Clear();
            imageLayout.GestureRecognizers.Add(tapToViewClicked);

            if (App.FailedRefresh)
            {
                // The flag is reset before the await, so each failed refresh causes one forced
                // refresh.
                App.FailedRefresh = false;
                await ForceLicenseRefresh();
            }
        }

        public System.Threading.Tasks.Task ForceLicenseRefresh()
        {
            return viewModel.RefreshWithDialogLoading();
        }

        public void ForceLicenseImageRefresh()
        {
            viewModel.RefreshLicenseImageSource();
        }

        private async void HandleTapToViewClicked(object control)
        {
            if (App.LicenseState != null && App.LicenseState.IsPurchased && App.LicenseDetailsState != null && LicenseFileHelper.LicenseFileExists())
            {
                // Blocking input stops repeated taps from pushing the page twice, and OnAppearing
                // lifts the block.
                imageLayout.InputTransparent = true;
                licenseDetailsPage = App.Resolve<LicenseDetailsPage>();
                await Navigation.PushAsync(licenseDetailsPage, false);
            }
        }
    }
}
