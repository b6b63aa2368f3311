/*
 * Drives the PIN entry page by building a child PinViewModel that checks up to four entered
 * characters against App.PinNumber. On a correct PIN it waits briefly, then offers biometric
 * unlock if it is available and not yet offered, stores the answer in the user state, and closes
 * the modal. Wrong entries are counted across the view model's lifetime, and the third one closes
 * the modal, logs out and shows an alert.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Network;
using Xamarin.Forms;
using System.Linq;
using System;
using System.Threading.Tasks;
using ITouchIdService = GarviRex.Forms.PlatformServices.IBiometricService;

namespace GarviRex.Forms.Features.Pin
{
    public class PinAuthViewModel : BaseViewModel
    {
        /// <summary>
        /// Captured once in the constructor, so a PIN change made later is not seen by this
        /// instance.
        /// </summary>
        readonly char[] correctPin;
        private ApiService apiService;
        private IAppSettings appSettings;
        private ITouchIdService biometricService;

        public PinViewModel PinViewModel { get; }

        public PinAuthViewModel(ApiService apiService, IAppSettings appSettings, ITouchIdService biometricService)
        {

            this.apiService = apiService;
            this.appSettings = appSettings;
            this.biometricService = biometricService;

            correctPin = App.PinNumber?.ToArray();

            // Local variable captured by the Error handler closure, so it lives as long as this
            // view model and is never reset by a success.
            var failureCount = 0;

            PinViewModel = new PinViewModel()
            {
                MaxPinLength = 4,
                ValidatorFunc = arg => arg.SequenceEqual(correctPin)
            };

            PinViewModel.Success += async (sender, enteredPin) =>
            {
                await Task.Delay(500);
                var userState = App.CurrentUserState;
                // Both popup answers set TouchIdOffered, so the question is asked at most once per
                // user state.
                if (await biometricService.IsAvailableAsync() && !userState.TouchIdOffered)
                {
                    var popup = new Popup("enableTouchIdPopup", $"Enable {appSettings.BiometricAuthName}");
                    popup.AddText($"Would you like to use {appSettings.BiometricAuthName}? You can toggle this feature on or off in Settings.");
                    popup.AddPositiveAction("Yes", () =>
                    {
                        userState.TouchIdOffered = true;
                        userState.UseTouchId = true;
                        App.CurrentUserState = userState;
                    });
                    popup.AddNegativeAction("No", () =>
                    {
                        userState.TouchIdOffered = true;
                        userState.UseTouchId = false;
                        App.CurrentUserState = userState;
                    });
                    await popup.Show();
                }

                // Runs after popup.Show finishes, or at once when no popup was needed.
                await Navigation.PopModalAsync(false);
            };

            PinViewModel.Error += async (sender, e) =>
            {
                failureCount++;
                // Fires only on exactly the third failure; a fourth would not trigger it again.
                if (failureCount == 3)
                {
                    await Task.Delay(500);
                    // Modal first, then logout, then the alert, so the alert appears after the
                    // user is signed out.
                    await Navigation.PopModalAsync(false);
                    await App.Logout();
                    var popup = new Popup("failedPIN", "Alert");
                    popup.AddText($"You have been signed out for too many incorrect PIN attempts.");
                    popup.AddDismiss();
                    await popup.Show();
                }
            };
        }
    }
}
