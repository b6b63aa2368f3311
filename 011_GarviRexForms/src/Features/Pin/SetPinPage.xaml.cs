/*
 * Drives a two-step PIN creation screen on top of the shared PinViewModel. The first accepted
 * entry switches the page into confirm mode. A matching second entry stores the PIN in
 * App.PinNumber, may offer biometric sign-in, then replaces the navigation stack with the
 * dashboard. A mismatch, reported through Error, puts the page back to the first step.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Dashboard;
using GarviRex.Forms.Features.Users;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.PlatformServices;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Pin
{
    public partial class SetPinPage
    {
        /// <summary>
        /// False while the first PIN is being entered, true while waiting for the confirmation
        /// entry.
        /// </summary>
        private bool confirmPin;
        private readonly IAppSettings appSettings;
        private readonly IBiometricService biometricService;

        public SetPinPage(SetPinViewModel viewModel, IAppSettings appSettings, IBiometricService biometricService)
        {
            InitializeComponent();
            BindingContext = viewModel;
            this.appSettings = appSettings;
            this.biometricService = biometricService;
            NavigationPage.SetHasNavigationBar(this, false);
            
            confirmPin = false;
            viewModel.PinViewModel.Success += async (sender, enteredPin) =>
            {
                var vm = sender as PinViewModel;
                if (confirmPin)
                {
                    await Task.Delay(500);
                    // Copied before ClearPins below empties the list passed to this handler.
                    App.PinNumber = enteredPin.ToList();
                    var userState = App.CurrentUserState;

                    var touchIdAvailable = await biometricService.IsAvailableAsync();
                    // Both popup answers set TouchIdOffered and save the user state, so later
                    // setups skip this branch; each answer also sends AuthComplete itself.
                    if (touchIdAvailable && !userState.TouchIdOffered)
                    {
                        var popup = new Popup("touchIdPopup", $"Enable {appSettings.BiometricAuthName}");
                        popup.AddText($"Would you like to use {appSettings.BiometricAuthName}? You can toggle this feature on or off in Settings.");
                        
                        popup.AddPositiveAction("Yes", async () =>
                        {
                            userState.TouchIdOffered = true;
                            userState.UseTouchId = true;
                            App.CurrentUserState = userState;
                            await biometricService.AuthenticateAsync($"{appSettings.BiometricAuthName} Access to GarviRex");
                            MessagingCenter.Send(App.MessageCenterSubscriber, "AuthComplete");
                        });
                        
                        popup.AddNegativeAction("No", () =>
                        {
                            userState.TouchIdOffered = true;
                            userState.UseTouchId = false;
                            App.CurrentUserState = userState;
                            MessagingCenter.Send(App.MessageCenterSubscriber, "AuthComplete");
                        });
                        
                        await popup.Show();
                        // Runs after popup.Show completes; on this path AuthComplete comes from
                        // the chosen action rather than after navigation.
                        await Navigation.PushAndClearStackAsync(App.Resolve<DashboardPage>());
                    }
                    else
                    {
                        await Navigation.PushAndClearStackAsync(App.Resolve<DashboardPage>());
                        MessagingCenter.Send(App.MessageCenterSubscriber, "AuthComplete");
                    }
                }
                else
                {
                    confirmPin = true;
                    pinView.Title = "Confirm PIN";
                }

                // Whichever step was completed, the keypad is emptied after half a second so the
                // next entry starts blank.
                await Task.Delay(500);
                vm.ClearPins();
            };

            // Error only comes from a failed confirmation, because the validator accepts any first
            // entry. The validator also clears the stored first PIN, so resetting to the first
            // step here keeps page and validator in step.
            viewModel.PinViewModel.Error += (sender, e) =>
            {
                confirmPin = false;
                pinView.Title = "Create a 4 digit PIN";
            };
        }
    }
}
