/*
 * Shows the active license as a modal page that can flip between a license image and the license
 * details. The constructor binds the view model, runs its license command, creates the tap
 * recognizers and widens left margins for the iOS safe area. Each time the page appears, it keeps
 * the screen awake, re-attaches the recognizers and wires the press and release handlers. The
 * close button and the back button both force portrait orientation and then pop the modal.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.PlatformServices;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Resource.Helpers;

namespace GarviRex.Forms.Features.License
{
	public partial class ActiveLicensePage : BaseContentPage
    {
        /// <summary>
        /// Created once in the constructor and re-attached to the buttons each time the page
        /// appears.
        /// </summary>
        TapGestureRecognizer closeClicked;
        TapGestureRecognizer viewCardClicked;
        /// <summary>
        /// Flipped by each view-card tap; it chooses the button icon, "license" when false and
        /// "licenseBack" when true.
        /// </summary>
        bool isShowingLicense;

        public ActiveLicensePage(ActiveLicenseViewModel viewModel)
        {
            InitializeComponent();

            isShowingLicense = false;
            // Navigation and BindingContext are assigned before the command runs, so the command
            // works on a view model already wired to this page.
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
            viewModel.ActiveLicenseCommand.Execute(true);

            btnRefresh.ImageSource = "refresh";
            btnViewCard.ImageSource = "license";
            btnClose.ImageSource = "close";
            imgStateSeal.Source = "stateSeal";
            closeClicked = new TapGestureRecognizer()
            {
                Command = new Command(HandleCloseClicked)
            };
            viewCardClicked = new TapGestureRecognizer()
            {
                Command = new Command(HandleViewCardClicked)
            };

            imgLicense.Source = ImageSource.FromFile(LicenseFileHelper.GetLicenseFilePath());

            if (Device.RuntimePlatform == "iOS")
            {
                var safeAreaInset = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SafeAreaInsets(On<Xamarin.Forms.PlatformConfiguration.iOS>());
                // A left inset replaces both left margins and keeps the other sides, e.g. an inset
                // of 44 gives licenseInfo a left margin of 52 and imgLicense a left margin of 44.
                if (safeAreaInset.Left > 0)
                {
                    var infoMargin = licenseInfo.Margin;
                    var imageMargin = imgLicense.Margin;
                    licenseInfo.Margin = new Thickness(safeAreaInset.Left + 8, infoMargin.Top, infoMargin.Right, infoMargin.Bottom);
                    imgLicense.Margin = new Thickness(safeAreaInset.Left, imageMargin.Top, imageMargin.Right, imageMargin.Bottom);
            
                }
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            DeviceDisplay.KeepScreenOn = true;
            // On screens shorter than 600, the valid icon is hidden and the last-update text
            // shrinks to size 12.
            if (App.ScreenHeight < 600)
            {
                imgValidIcon.IsVisible = false;
                lblLastUpdate.FontSize = 12;
            }
            // Clearing before adding stops a page that appears again from holding two recognizers
            // that would each fire on one tap.
            btnClose.GestureRecognizers.Clear();
            btnViewCard.GestureRecognizers.Clear();

            btnClose.GestureRecognizers.Add(closeClicked);
            btnViewCard.GestureRecognizers.Add(viewCardClicked);
            SetButtonInputTransparency();
            App.Logger.Log("License Viewed", null);
        }

        protected override void OnDisappearing()
        {
            DeviceDisplay.KeepScreenOn = false;
            base.OnDisappearing();
        }

        /// <summary>
        /// Returning true cancels the default back navigation; ClosePage pops the modal itself, so
        /// the portrait reset runs here too.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ClosePage();
            return true;
        }

        public void RefreshLicenseImageSource()
        {
            // Without a license file, the image shown keeps its current source.
            if (LicenseFileHelper.LicenseFileExists())
            {
                imgLicense.Source = ImageSource.FromFile(LicenseFileHelper.GetLicenseFilePath());
            }
        }

        void HandleCloseClicked()
        {
            ClosePage();
        }

        void HandleViewCardClicked()
        {
            // Both views are inverted together, so one is shown and the other hidden as long as
            // they start in opposite states.
            imgLicense.IsVisible = !imgLicense.IsVisible;
            licenseInfo.IsVisible = !licenseInfo.IsVisible;

            if (!isShowingLicense)
            {
                isShowingLicense = true;
                btnViewCard.ImageSource = "licenseBack";
            }
            else if(isShowingLicense)
            {
                isShowingLicense = false;
                btnViewCard.ImageSource = "license";
            }
        }

        void SetButtonInputTransparency()
        {

            // While one button is held down, the other two ignore input, and releasing it restores
            // them, so two buttons cannot act at once.
            btnClose.Pressed += (sender, e) =>
            {
                btnViewCard.InputTransparent = true;
                btnRefresh.InputTransparent = true;
            };

            btnViewCard.Pressed += (sender, e) =>
            {
                btnClose.InputTransparent = true;
                btnRefresh.InputTransparent = true;
            };

            btnRefresh.Pressed += (sender, e) =>
            {
                btnClose.InputTransparent = true;
                btnViewCard.InputTransparent = true;
            };

            btnClose.Released += (sender, e) =>
            {
                btnViewCard.InputTransparent = false;
                btnRefresh.InputTransparent = false;
            };

            btnViewCard.Released += (sender, e) =>
            {
                btnClose.InputTransparent = false;
                btnRefresh.InputTransparent = false;
            };

            btnRefresh.Released += (sender, e) =>
            {
                btnClose.InputTransparent = false;
                btnViewCard.InputTransparent = false;
            };
        }

        async void ClosePage()
        {
            // Portrait is forced before the pop, the close button turns gray while the pop is
            // awaited, and the pop runs without animation.
            App.Resolve<IOrientationHandler>().ForcePortrait();
            btnClose.BackgroundColor = Colors.Gray;
            await Navigation.PopModalAsync(false);

        }
    }
}
