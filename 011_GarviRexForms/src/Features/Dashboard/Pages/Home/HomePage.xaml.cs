/*
 * Drives the home dashboard page: it resolves and binds its view model, forwards tab and page
 * appearing events to it, and exposes refresh calls that delegate to it. Layout is fitted once,
 * when the overlay image first changes size, by sizing both license images to the license frame.
 * On Android the navigation bar's right margin is widened once to fill the screen width. Tapping
 * the image area opens the license details page only when license state, license details, a
 * credential and the license file are all present; the tap area is disabled until the page appears
 * again.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.License.Pages.Details;
using GarviRex.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Dashboard.Pages.Home;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HomePage : BaseContentPage
{
    readonly TapGestureRecognizer tapToViewClicked;
    readonly HomePageViewModel viewModel;
    /// <summary>
    /// Lets the navigation bar margin adjustment run only once per page instance.
    /// </summary>
    bool isNavigationBarSet = false;
    LicenseDetailsPage licenseDetailsPage;

    public HomePage()
    {
        InitializeComponent();

        viewModel = App.Resolve<HomePageViewModel>();
        viewModel.Navigation = Navigation;
        BindingContext = viewModel;

        imgOverlay.SizeChanged += HandleImgOverlaySizeChanged;

        if (Device.RuntimePlatform == Device.Android)
            NavigationBar.SizeChanged += OnNavigationBarSizeChanged;

        tapToViewClicked = new TapGestureRecognizer
        {
            Command = new Command(HandleTapToViewClicked),
        };

        if (Device.Idiom == TargetIdiom.Tablet && Device.RuntimePlatform == Device.iOS)
            lblTapLicense.FontSize = 32;
        else
            lblTapLicense.FontSize = 20;
    }

    ~HomePage()
    {
        if (Device.RuntimePlatform == Device.Android)
            NavigationBar.SizeChanged -= OnNavigationBarSizeChanged;
    }

    private void HandleImgOverlaySizeChanged(object sender, System.EventArgs e)
    {
        ResizeLicenseLayout();
    }

    void ResizeLicenseLayout()
    {
        // Unsubscribing first makes this run only on the first overlay size change, even though
        // the size requests below can resize the overlay again.
        imgOverlay.SizeChanged -= HandleImgOverlaySizeChanged;
        imgOverlay.HeightRequest = licenseFrame.Height;
        imgOverlay.WidthRequest = licenseFrame.Width;

        imgLicense.HeightRequest = licenseFrame.Height;
        imgLicense.WidthRequest = licenseFrame.Width;

        // The width leaves room for the 10-unit side margins, so a 300-wide overlay gives a
        // 280-wide label.
        lblTapLicense.WidthRequest = imgOverlay.Width - 20;
        lblTapLicense.Margin = new Thickness(10, 0, 10, 0);
        lblTapLicense.HorizontalOptions = LayoutOptions.CenterAndExpand;
        lblTapLicense.HorizontalTextAlignment = TextAlignment.Center;

        if (Device.Idiom == TargetIdiom.Tablet)
        {
            licenseFrame.CornerRadius = 30;
            ldwfFrame.Margin = new Thickness(20, 0, 20, -40);
            ldwfLayout.HeightRequest = 70;
        }
    }

    public override async Task OnTabAppearing()
    {
        base.OnTabAppearing();
        await viewModel.OnTabAppearing();
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        await viewModel.OnAppearing();

        // Re-enables taps blocked in HandleTapToViewClicked; clearing before adding keeps a single
        // recognizer across repeated appearances.
        imageLayout.InputTransparent = false;
        imageLayout.GestureRecognizers.Clear();
        imageLayout.GestureRecognizers.Add(tapToViewClicked);

        if (App.FailedRefresh)
        {
            // The flag is cleared before awaiting, so another appearance during the refresh does
            // not start a second one.
            App.FailedRefresh = false;
            await ForceLicenseRefresh();
        }
    }

    private void OnNavigationBarSizeChanged(object sender, System.EventArgs e)
    {
        if (Device.RuntimePlatform == Device.Android)
        {
            if (isNavigationBarSet)
                return;

            isNavigationBarSet = true;

            // A 400-wide screen with a 360-wide bar gives a 40 right margin, which is also stored
            // in App.TitleViewMargin.
            var distance = App.ScreenWidth - NavigationBar.Width;

            if (distance > 0)
            {
                App.TitleViewMargin = new Thickness(NavigationBar.Margin.Left, NavigationBar.Margin.Top, distance, NavigationBar.Margin.Bottom);
                NavigationBar.Margin = App.TitleViewMargin;
            }
        }
    }
    
    public Task ForceLicenseRefresh()
    {
        return viewModel.RefreshWithDialogLoading();
    }
    
    public void ForceLicenseImageRefresh()
    {
        viewModel.RefreshLicenseImageSource();
    }

    async void HandleTapToViewClicked(object control)
    {
        if (App.LicenseState != null && App.LicenseState.IsPurchased && App.LicenseDetailsState != null && App.LicenseDetailsState.DornetoCredential != null && LicenseFileHelper.LicenseFileExists())
        {
            // Blocks further taps while the details page is pushed, so repeated taps do not push
            // it again.
            imageLayout.InputTransparent = true;
            licenseDetailsPage = App.Resolve<LicenseDetailsPage>();
            await Navigation.PushAsync(licenseDetailsPage, false);
        }
    }
}
