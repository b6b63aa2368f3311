/*
 * Gates the app behind a PIN entry page that is shown modally, with an optional biometric
 * shortcut. On the first appearance of a page instance it starts one biometric prompt without
 * awaiting it. If that prompt succeeds and the current user has a stored API key, the modal is
 * closed; the view model handles PIN checking itself. Each appearance attaches a forgot-PIN tap
 * handler to the PIN view, and each disappearance detaches it and broadcasts "AuthComplete"
 * through MessagingCenter. The forgot-PIN popup offers logout, and the hardware back button is
 * swallowed.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using ITouchIdService = GarviRex.Forms.PlatformServices.IBiometricService;

namespace GarviRex.Forms.Features.Pin
{
    public partial class PinAuthPage : ContentPage
    {
        /// <summary>
        /// A new recognizer is built on every appearance and removed on every disappearance, so
        /// repeated appearances don't stack handlers on the PIN view.
        /// </summary>
        TapGestureRecognizer forgotPinGestureRecognizer;
        private ApiService apiService;
        private IAppSettings appSettings;
        private ITouchIdService biometricService;

        public PinAuthPage(PinAuthViewModel viewModel, ApiService apiService, IAppSettings appSettings, ITouchIdService biometricService)
        {
            this.apiService = apiService;
            this.appSettings = appSettings;
            this.biometricService = biometricService;
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// Blocks a second forgot-PIN popup while one is open; it is cleared only after popup.Show
        /// completes.
        /// </summary>
        private bool forgotClicked = false;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (Device.RuntimePlatform == Device.iOS)
            {
                // Safe-area insets are read from the first iOS page that finds them empty and are
                // kept app-wide after that.
                if (App.PageInsets.IsEmpty)
                {
                    App.PageInsets = On<Xamarin.Forms.PlatformConfiguration.iOS>().SafeAreaInsets();
                }
            }
            // Limits the biometric prompt to the first appearance of this page instance, so coming
            // back to the page later doesn't prompt again.
            if (!hasShown)
            {
                hasShown = true;
                // The task is discarded so OnAppearing can go on and register the forgot-PIN
                // gesture without waiting for the prompt.
                _ = ShowTouchAuthenticationAsync();
            }

            forgotPinGestureRecognizer = new TapGestureRecognizer()
            {
                Command = new Command(ForgotPinClicked)
            };
            pinView.ForgotPinGestures.Add(forgotPinGestureRecognizer);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            pinView.ForgotPinGestures.Remove(forgotPinGestureRecognizer);

            // Sent on every disappearance, whether the page closed through biometrics, a correct
            // PIN, or the logout paths.
            MessagingCenter.Send(App.MessageCenterSubscriber, "AuthComplete");
        }

        bool hasShown = false;

        public async Task ShowTouchAuthenticationAsync()
        {
            var userState = App.CurrentUserState;
            // Returns silently, leaving PIN entry as the only way in, when biometrics are
            // unavailable or the user has not opted in.
            if (!await biometricService.IsAvailableAsync() || !userState.UseTouchId)
            {
                return;
            }

            var result = await biometricService.AuthenticateAsync(appSettings.BiometricAuthName + " Access to GarviRex");
            if (result.Authenticated)
            {

                // A successful biometric check is not enough on its own: without a non-empty API
                // key the page stays open and the PIN is still required.
                if (!string.IsNullOrEmpty(App.CurrentUserState?.ApiKey))
                {
                    await Navigation.PopModalSafely(false);
                    return;
                }
            }
        }

        private async void ForgotPinClicked(object control)
        {
            if (!forgotClicked)
            {
                forgotClicked = true;
                var popup = new Popup("forgotPinPopup", "Forgot PIN?");
                popup.AddText(ValidationMessages.ResetPin);
                // The modal is closed before App.Logout runs, so logout starts with this page
                // already gone.
                popup.AddPositiveAction("Logout", async () =>
                {
                    await Navigation.PopModalSafely(false);
                    await App.Logout();
                });
                popup.AddDismiss();
                await popup.Show();
                forgotClicked = false;
            }
        }

        /// <summary>
        /// Returning true consumes the back press, so the page can't be dismissed without
        /// authenticating or logging out.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Getting into a bad state or two if this is pressed
            return true;
        }
    }
}
