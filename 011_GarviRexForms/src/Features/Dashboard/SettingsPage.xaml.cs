/*
 * Code-behind for a settings tab built on a sectioned table view. The constructor resolves
 * services and fills fixed labels, and each time the tab appears OnTabAppearing syncs the two
 * switches and adds or removes rows depending on biometric availability and whether a license is
 * linked. Tap handlers either push a page through HandleCellTapped, open an external address, or
 * show a popup for unlinking, organ donor status or logout. Organ donor state and its last check
 * date live on App, and SetOrganDonorStatus renders both whenever either may have changed.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common;
using GarviRex.Common.Unified.Features.OrganDonor;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Views;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Account;
using GarviRex.Forms.Features.Duplicate;
using GarviRex.Forms.Features.LINKS;
using GarviRex.Forms.Features.Renewal;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Forms.PlatformServices;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Dashboard
{
    public partial class SettingsPage
    {
        /// <summary>
        /// Services are resolved once from the App container when the page is built and kept for
        /// the page's lifetime.
        /// </summary>
        private readonly ApiService api;
        private readonly IAppSettings appSettings;
        private readonly IBiometricService biometric;
        private readonly ILoginSettings loginSettings;

        public SettingsPage()
        {
            // Resolved before InitializeComponent, so appSettings is ready when the labels below
            // are filled.
            api = App.Resolve<ApiService>();
            appSettings = App.Resolve<IAppSettings>();
            biometric = App.Resolve<IBiometricService>();
            loginSettings = App.Resolve<ILoginSettings>();

            InitializeComponent();

            lblKeepLoggedInText.FontFamily = FontHelper.SanFransiscoProRegular;
            lblUseTouchIdText.FontFamily = FontHelper.SanFransiscoProRegular;
            NavigationPage.SetBackButtonTitle(this, string.Empty);

            if (DeviceHelper.IsTablet())
            {
                tableView.RowHeight = 60;
            }

            // The label names the device's biometric method as reported by the settings service
            // instead of a fixed word.
            lblUseTouchIdText.Text = "Use " + appSettings.BiometricAuthName;
            // Joins version and build with a dot, so version 2.3 and build 45 read "App Version:
            // 2.3.45".
            tblCellVersion.LabelText = "App Version: " + VersionTracking.CurrentVersion + "." + VersionTracking.CurrentBuild;
        }

        public override async Task OnTabAppearing()
        {
            var user = App.CurrentUserState;

            // Switches reflect the stored values on every appearance, so changes made elsewhere
            // show when the tab is revisited.
            switchLoggedIn.IsToggled = loginSettings.KeepLoggedIn;
            switchTouchId.IsToggled = user.UseTouchId;

            // The check never asks the user to set up biometrics. It only decides whether the row
            // is shown.
            var touchAvailable = await biometric.IsAvailableAsync(false);
            // Removing a cell that is already gone does nothing, so this branch is safe to repeat
            // on each appearance.
            if (!touchAvailable)
            {
                tblSection.Remove(tblCellTouchId);
            }
            else if (touchAvailable && !tblSection.Contains(tblCellTouchId))
            {
                // The biometric row goes directly under the keep-logged-in row: with that row at
                // index 0, it is inserted at 1.
                var indexOfKeepLogin = tblSection.IndexOf(tblCellKeepMeLoggedIn) + 1;
                tblSection.Insert(indexOfKeepLogin, tblCellTouchId);
            }

            // The unlink row marks whether the license rows are shown, so all three are removed
            // together only while it is still present.
            if (App.LicenseState is null && tblSection.Contains(tblCellUnlink))
            {
                tblSection.Remove(tblCellUnlink);
                tblSection.Remove(tblCellHealthCardAssistance);
                tblSection.Remove(tblOrganDonorStatus);
            }
            else if (App.LicenseState is not null && !tblSection.Contains(tblCellUnlink))
            {
                // Unlink sits below keep-logged-in and, when present, the biometric row: with
                // keep-logged-in at 0 it lands at 2 with biometrics shown, otherwise at 1.
                var indexOfKeepLogin = tblSection.IndexOf(tblCellKeepMeLoggedIn) + (tblSection.Contains(tblCellTouchId) ? 2 : 1);
                tblSection.Insert(indexOfKeepLogin, tblCellUnlink);
                // The health card row always goes to fixed position 3, counted after the unlink
                // insert.
                tblSection.Insert(3, tblCellHealthCardAssistance);
                if (!tblSection.Contains(tblOrganDonorStatus))
                {
                    // The status row is kept directly under the organ donor row.
                    tblSection.Insert(tblSection.IndexOf(tblOrganDonor) + 1, tblOrganDonorStatus);
                }
            }

            // Refreshed on every appearance so the relative "Last checked" text stays current.
            SetOrganDonorStatus();

            base.OnTabAppearing();
        }

        /// <summary>
        /// Opens the configured help address outside the app; the returned task is not awaited.
        /// </summary>
        private void HandleHelpTappedAsync(object sender, EventArgs e)
        {
            Launcher.OpenAsync(App.ConfigState.HelpUrl);
        }

        private async void HandleHealthCardAssistanceAsync(object sender, EventArgs e)
        {
            // Every navigation handler casts sender to TableViewCell, so it must be attached to
            // such a cell.
            await HandleCellTapped((TableViewCell)sender, App.Resolve<EscalationFormPage>());
        }

        async void HandleUnlinkLicense(object sender, EventArgs e)
        {
            var popup = new Controls.Popups.Popup("logoutPopup", "Unlink?");
            popup.IsLargePopup = true;

            popup.AddText("Unlinking your license will require it to be added again before it's available in the app.");
            popup.AddText("Note that you will not have to purchase your license again unless your physical license has changed.");

            popup.AddPositiveAction("Unlink", async () =>
            {
                // On failure the unlink row is re-enabled and the popup stays open, and no local
                // state changes.
                var result = await LicenseStateHelper.DeleteLicense(api);

                if (!result)
                {
                    tblCellUnlink.IsEnabled = true;
                    return;
                }

                App.Logger.Log("Unlinked License");

                // Local license state is cleared first, then popups close and a RefreshLicense
                // message goes to subscribers, before the license rows are removed the same way
                // OnTabAppearing does.
                App.ClearLicenseState();

                await PopupNavigation.Instance.PopPopupsSafely();
                MessagingCenter.Send(App.MessageCenterSubscriber, MessageCenterKeys.RefreshLicense);

                DialogService.ShowSuccess("Your license has been successfully unlinked from this account.", "Success");

                tblCellUnlink.IsEnabled = true;

                tblSection.Remove(tblCellUnlink);
                tblSection.Remove(tblCellHealthCardAssistance);
                tblSection.Remove(tblOrganDonorStatus);
            });

            // Closing the popup without unlinking also re-enables the row.
            popup.AddDismiss(() => tblCellUnlink.IsEnabled = true);

            await popup.Show();
        }

        private async Task HandleCellTapped(TableViewCell cell, ContentPage navigateToPage)
        {
            // Disabling the whole page while the push runs blocks a second tap from pushing
            // another page; the label turns light blue until PushAsync completes.
            IsEnabled = false;
            cell.LabelTextColor = Colors.LightBlue;
            await Navigation.PushAsync(navigateToPage);
            cell.LabelTextColor = Colors.Charcoal;
            IsEnabled = true;
        }

        private void HandleKeepLoggedInToggled(object sender, ToggledEventArgs e)
        {
            // The stored preference follows the switch directly; ToggleLogInSwitch flips the
            // switch when its row is tapped.
            loginSettings.KeepLoggedIn = switchLoggedIn.IsToggled;
        }

        private void HandleTouchIdToggled(object sender, ToggledEventArgs e)
        {
            // The user state is read, changed and assigned back through App.CurrentUserState
            // rather than edited in place.
            var user = App.CurrentUserState;
            user.UseTouchId = switchTouchId.IsToggled;
            App.CurrentUserState = user;
        }

        private void ToggleLogInSwitch(object sender, EventArgs e)
        {
            switchLoggedIn.IsToggled = !switchLoggedIn.IsToggled;
        }

        private void ToggleTouchIdSwitch(object sender, EventArgs e)
        {
            switchTouchId.IsToggled = !switchTouchId.IsToggled;
        }

        private async void HandleOrganDonor(object sender, EventArgs e)
        {
            await OpenOrganDonorSite();
        }

        private async Task OpenOrganDonorSite()
        {
            var url = await GetOrganDonorUrl();

            // The Uri constructor throws if the returned string is not a valid absolute address.
            await Launcher.OpenAsync(new Uri(url));
        }

        private async void HandleOrganDonorStatus(object sender, EventArgs e)
        {
            // The check date is set before the request, so the label shows "Last checked" even
            // when the request returns nothing.
            App.LastOrganDonorStatusCheckDate = DateTime.UtcNow;

            var state = App.OrganDonorState;
            // Throttling is requested only when a state exists whose IsFound is false; with no
            // state yet, throttle is false.
            var throttle = state?.IsFound == false;

            var result = await api.ExecWithThrottle<ValidatedQueryResult<OrganDonorStatusContract>, OrganDonorConfigState>(
                            c => c.GetOrganDonorStatus(),
                                state,
                                throttle);

            // A null or errored result leaves any earlier state unchanged. State is created only
            // when there is data to fill it.
            if (result?.Result is not null)
            {
                // A new state object is created only when the first successful result arrives.
                state ??= new();

                state.IsFound = result.Result.IsFound;
                state.IsClaimed = result.Result.IsClaimed;
                state.Description = result.Result.Description;
            }

            // Written back even when unchanged, then rendered so the colour and check time match.
            App.OrganDonorState = state;
            SetOrganDonorStatus();

            // The not-found popup shows when IsFound is false or when no state exists at all, for
            // example after a first request that returned nothing.
            if (state?.IsFound != true)
            {
                var popup = new Controls.Popups.Popup("organDonorPopup", "Not Found");

                popup.AddText("We were unable to locate an Organ Donor registration linked to your driver's license or ID.");
                popup.AddPositiveAction("Click here to register", async () =>
                {
                    await OpenOrganDonorSite();
                }, true);
                popup.AddDismiss();

                await popup.Show();
            }
        }

        private string GetOrganDonorStatusUpdateText()
        {
            var date = App.LastOrganDonorStatusCheckDate;

            // DateTime.MinValue means no check has been made yet, which prompts the user to tap.
            if (date == DateTime.MinValue)
            {
                return "Tap to check status";
            }

            var timeAgo = date.TimeAgo();
            return "Last checked: " + timeAgo;
        }

        private async Task<string> GetOrganDonorUrl()
        {
            // The current organ donor state, which may be null, is sent with the request.
            var url = await api.Execute<string>(x => x.GetOrganDonorSiteUrl(App.OrganDonorState));

            // Double quotes are stripped from the returned text, so "\"abc\"" becomes abc; a null
            // result falls back to a fixed registration address.
            return url?.Replace("\"", "") ?? "https://registry.donorregistry.example/Register";
        }

        private void SetOrganDonorStatus()
        {
            lblLastOrganDonorStatusUpdate.Text = GetOrganDonorStatusUpdateText();

            // Only an explicit IsFound of true shows the green "Registered" badge; a null state or
            // false shows the caution style.
            if (App.OrganDonorState?.IsFound == true)
            {
                frStatus.BackgroundColor = Colors.Green;
                frStatus.BorderColor = Colors.Green;

                lblOrganStatusText.Text = "Registered";
                lblOrganStatusText.TextColor = Colors.White;
            }
            else
            {
                frStatus.BackgroundColor = Colors.VerifyYouCaution;
                frStatus.BorderColor = Colors.VerifyYouCaution;

                lblOrganStatusText.Text = "Not registered";
                lblOrganStatusText.TextColor = Colors.VerifyYouCautionText;
            }
        }

        private async void HandleTermsTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell)sender, App.Resolve<TermsPage>());
        }

        private void HandlePrivacyPolicyTapped(object sender, EventArgs e)
        {
            Launcher.OpenAsync(appSettings.PrivacyPolicyUrl);
        }

        private void HandleLegalTapped(object sender, EventArgs e)
        {
            Launcher.OpenAsync(appSettings.LegalUrl);
        }

        private async void HandleNotificationPreferencesTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell)sender, App.Resolve<NotificationPreferencesPage>());
        }

        private async void HandleDuplicateTapped(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell)sender, App.Resolve<DuplicatePage>());
        }

        private async void HandleRenewalTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell)sender, App.Resolve<RenewalPage>());
        }

        private async void HandleChangeEmailTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell)sender, App.Resolve<ChangeEmailPage>());
        }

        private async void HandleChangePasswordTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell)sender, App.Resolve<ChangePasswordPage>());
        }

        private async void HandleAboutTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell)sender, App.Resolve<AboutPage>());
        }

        private async void HandleShareTapped(object sender, EventArgs e)
        {
            // Logged only after the share sheet call completes.
            await ShareService.OpenShareSheet();
            App.Logger.Log("Share Sheet Opened - Settings");
        }

        private async void HandleLogoutTappedAsync(object sender, EventArgs e)
        {
            var popup = new Controls.Popups.Popup("logoutPopup", "Logout?");
            popup.IsBottomPopup = true;
            popup.CloseWhenBackgroundIsClicked = true;

            // Logout clears user and license state whatever the server call returns, then replaces
            // MainPage with a fresh Welcome navigation page before closing popups.
            popup.AddPositiveAction("Logout", async () =>
            {
                App.Logger.Log("Logout");
                await api.Execute<CommandResultBase>(c => c.Logout());
                App.ClearUserAndLicenseState();
                Application.Current.MainPage = new NavigationPage(App.Resolve<Features.Welcome.WelcomePage>())
                {
                    BarBackgroundColor = Colors.Blue,
                    BarTextColor = Colors.White
                };

                await PopupNavigation.Instance.PopPopupsSafely();
                await Navigation.PopToRootAsync();
            });

            // The all-devices path calls LogoutAll and then App.Logout instead of clearing state
            // and swapping MainPage here.
            popup.AddNegativeAction("Logout All Devices", async () =>
            {
                App.Logger.Log("Logout");
                await api.Execute<CommandResultBase>(c => c.LogoutAll());
                App.Logout();
                await PopupNavigation.Instance.PopPopupsSafely();
                await Navigation.PopToRootAsync();
            });

            // The dismiss action leaves the user logged in.
            popup.AddDismiss();

            await popup.Show();
        }
    }
}
