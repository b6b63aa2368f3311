/*
 * Drives the settings tab. It resolves its services once, then on every tab appearance adds or
 * removes table cells based on the user, license, config and feature-flag state. Cells are
 * inserted at positions worked out from cells that earlier steps may have added, so the order of
 * those steps matters. Tap handlers push a page through HandleCellTapped, push a modal, open an
 * external link, or show a popup whose actions call the API and then reset app state and
 * navigation. Organ donor results are kept on App.OrganDonorState and
 * App.LastOrganDonorStatusCheckDate, and SetOrganDonorStatus repaints the badge from them.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.OrganDonor;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Controls.Views;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Account;
using GarviRex.Forms.Features.Diagnostics.Pages;
using GarviRex.Forms.Features.Duplicate;
using GarviRex.Forms.Features.FaceTec.Constants;
using GarviRex.Forms.Features.FaceTec.Models;
using GarviRex.Forms.Features.FaceTec.Services;
using GarviRex.Forms.Features.LINKS;
using GarviRex.Forms.Features.Mdl.Pages;
using GarviRex.Forms.Features.Renewal;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Forms.Resource.Helpers;
using Rg.Plugins.Popup.Services;
using GarviRex.Forms.Features.Hotline;
using GarviRex.Forms.Features.FeatureManagement;
using GarviRex.Common.Unified.Features.FeatureManagement;
using GarviRex.Forms.Features.Dashboard.Settings.DeleteAccount;
using GarviRex.Forms.PlatformServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Colors = GarviRex.Forms.Resource.Helpers.Colors;

namespace GarviRex.Forms.Features.Dashboard.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BaseContentPage
    {
        /// <summary>
        /// Services taken from the app container in the constructor rather than injected; the
        /// handlers below use them for the life of the page.
        /// </summary>
        private readonly ApiService apiService;
        private readonly IAppSettings appSettings;
        private readonly IFaceTecManager faceTecManager;
        private readonly IFeatureProvider featureProvider;
        private readonly IBiometricService biometricService;
        
        public SettingsPage()
        {
            apiService = App.Resolve<ApiService>();
            appSettings = App.Resolve<IAppSettings>();
            faceTecManager = App.Resolve<IFaceTecManager>();
            featureProvider = App.Resolve<IFeatureProvider>();
            biometricService = App.Resolve<IBiometricService>();
            
            InitializeComponent();
            lblUseTouchIdText.FontFamily = Resource.Helpers.FontHelper.SanFransiscoProRegular;

            // Sets Back Arrow to only show on page
            NavigationPage.SetBackButtonTitle(this, string.Empty);

            // Tablets get a fixed 60-unit row height; other devices keep the table's default.
            if (DeviceHelper.IsTablet()) tableView.RowHeight = 60;

            // The label follows the biometric name in settings, e.g. a BiometricAuthName of
            // "Fingerprint" gives "Use Fingerprint".
            lblUseTouchIdText.Text = $"Use {appSettings.BiometricAuthName}";
            
            // Version and build are joined with a dot, e.g. version 2.3 and build 45 give "App
            // Version: 2.3.45".
            tblCellVersion.LabelText = "App Version: " + VersionTracking.CurrentVersion + "." + VersionTracking.CurrentBuild;
        }

        /// <summary>
        /// Runs each time the tab is shown, so every step either adds a cell only when it is absent
        /// or removes it, which keeps repeated appearances from duplicating cells. Setting
        /// IsToggled raises Toggled, which writes the same saved value back through
        /// HandleTouchIdToggled.
        /// </summary>
        public override async Task OnTabAppearing()
        {
            var userState = App.CurrentUserState;
            
            switchTouchId.IsToggled = userState.UseTouchId;

            // A null IsEligibleForRenewal counts as false, so the duplicate cell is shown instead
            // of renew.
            if (App.LicenseState != null) ChangeRenewalVisibility(App.LicenseState.IsEligibleForRenewal.GetValueOrDefault());

            // The hotline cell is removed when config or its hotline list is null or empty, and
            // nothing on this page adds it back.
            if (App.ConfigState?.Hotlines == null || !App.ConfigState.Hotlines.Any())
            {
                tblSection.Remove(tblCellHotline);
            }

            var isBiometricEnabled = await biometricService.IsAvailableAsync(false);
            
            if (!isBiometricEnabled)
                tblSection.Remove(tblCellTouchId);
            else if (isBiometricEnabled && !tblSection.Contains(tblCellTouchId))
            {
                // The touch ID cell goes directly after notifications, e.g. notifications at index
                // 3 puts touch ID at 4.
                var indexOfNotificationOption = tblSection.IndexOf(tblCellNotifications);
                tblSection.Insert(indexOfNotificationOption + 1, tblCellTouchId);
            }

            // Checking for the unlink cell makes this run once per switch from having a license to
            // having none. Removing a cell that is not present simply returns false.
            if (App.LicenseState == null && tblSection.Contains(tblCellUnlink))
            {
                tblSection.Remove(tblCellUnlink);
                tblSection.Remove(tblCellHealthCardAssistance);
                tblSection.Remove(tblOrganDonorStatus);
                tblSection.Remove(tblCellRenew);
                tblSection.Remove(tblCellDuplicate);
            }
            else if(App.LicenseState != null && !tblSection.Contains(tblCellUnlink))
            {
                // Unlink goes one past notifications, or two when touch ID sits between them, e.g.
                // notifications at 3 with touch ID puts unlink at 5. The fixed indexes 2 and 4 are
                // counted after ChangeRenewalVisibility has already put renew or duplicate at
                // index 1.
                var indexOfNotificationOption = tblSection.IndexOf(tblCellNotifications) + (tblSection.Contains(tblCellTouchId) ? 2 : 1);
                tblSection.Insert(indexOfNotificationOption, tblCellUnlink);
                tblSection.Insert(2, tblCellHealthCardAssistance);
                tblSection.Insert(4, tblOrganDonorStatus);
            }

            // The logs cell is removed unless MdlAllowed is exactly true, which includes a null
            // config.
            if(App.ConfigState?.MdlAllowed != true) tblSection.Remove(tblCellLogs);

            SetOrganDonorStatus();
            await SetAdminSettings();

            await base.OnTabAppearing();
        }

        /// <summary>
        /// The flag is read without triggering a refresh. When it is off, the logs and version
        /// cells are both removed, so logs only shows when MdlAllowed and this flag are both on.
        /// </summary>
        private async Task SetAdminSettings()
        {
            if (featureProvider.IsEnabledIgnoreRefresh(FeatureFlagType.FaceTec))
            {
                await GetFaceTecStatus();
            }
            else
            {
                tblSection.Remove(tblCellLogs);
                tblSection.Remove(tblCellFaceTecVersion);
            }
        }
        

        /// <summary>
        /// Keeps exactly one of renew or duplicate, at index 1. For example, eligible with renew
        /// absent inserts renew and then removes duplicate; not eligible inserts duplicate if it is
        /// absent and removes renew.
        /// </summary>
        private void ChangeRenewalVisibility(bool isRenewalReady)
        {
            if (!tblSection.Contains(tblCellDuplicate) && !isRenewalReady)
            {
                tblSection.Insert(1, tblCellDuplicate);
            }
            else if (!tblSection.Contains(tblCellRenew) & isRenewalReady)
            {
                tblSection.Insert(1, tblCellRenew);
            }
            if (!isRenewalReady) tblSection.Remove(tblCellRenew);
            else tblSection.Remove(tblCellDuplicate);
        }

        private async void HandleTrustedReadersTappedAsync(object sender, EventArgs e)
        {
            // Each tap resolves a new page instance from the container before navigating.
            await HandleCellTapped((TableViewCell)sender, App.Resolve<TrustedReadersPage>());
        }

        private async void HandleLogsTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell)sender, App.Resolve<DiagnosticLogsPage>());
        }

        /// <summary>
        /// Opens the configured help address in the system browser without waiting for it.
        /// </summary>
        private void HandleHelpTappedAsync(object sender, EventArgs e)
        {
            Launcher.OpenAsync(App.ConfigState.HelpUrl);
        }
        
        private async void HandleHealthCardAssistanceAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell) sender, App.Resolve<EscalationFormPage>());
        }

        private async void HandleTermsTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell) sender, App.Resolve<TermsPage>());
        }
        
        private void HandlePrivacyPolicyTapped(object sender, EventArgs e)
        {
            Launcher.OpenAsync(appSettings.PrivacyPolicyUrl);
        }

        private async void HandlePropertySearchTapped(object sender, EventArgs e)
        {

            // Asks for confirmation before sending the user to an external browser.
            bool res = await DialogService.ShowConfirm(
               "Leaving IdPocket",
               "The page you are trying to access is outside of IdPocket and will open in a separate browser window. Would you like to continue?",
               "Continue",
               "Cancel"
           );
            if (res)
            {
                // When the license has a non-empty first and last name, the claim search is
                // prefilled, e.g. "Ann" and "Lee" give claimantFullName=Ann%20Lee with %20 as an
                // encoded space; otherwise the base address opens.
                await Launcher.OpenAsync(
                    App.LicenseState != null && !string.IsNullOrEmpty(App.LicenseState.FirstName) &&
                    !string.IsNullOrEmpty(App.LicenseState.LastName)
                        ? appSettings.UnclaimedPropertyUrl + $"/app/claim-search?claimantFullName={App.LicenseState.FirstName}%20{App.LicenseState.LastName}"
                        : appSettings.UnclaimedPropertyUrl);
            }   
        }

        private async void HandleHotlinesTapped(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell) sender, App.Resolve<HotlinePage>());
        }
        
        private async void HandleNotificationPreferencesTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell) sender, App.Resolve<NotificationPreferencesPage>());
        }
        
        private void HandleDuplicateTapped(object sender, EventArgs e)
        {
            // Duplicate and renewal open as modals without animation and skip HandleCellTapped, so
            // there is no highlight or page disabling.
            Navigation.PushModalAsync(App.Resolve<DuplicatePage>(), false);
        }
        
        private void HandleRenewalTappedAsync(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(App.Resolve<RenewalPage>(), false);
        }
        
        private async void HandleChangeEmailTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell) sender, App.Resolve<ChangeEmailPage>());
        }
        
        private async void HandleChangePasswordTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell) sender, App.Resolve<ChangePasswordPage>());
        }
        
        private async void HandleAboutTappedAsync(object sender, EventArgs e)
        {
            await HandleCellTapped((TableViewCell) sender, App.Resolve<AboutPage>());
        }
        
        private void HandleJoinTapped(object sender, EventArgs e)
        {
            Launcher.OpenAsync(appSettings.CareersUrl);
        }
        
        private async void HandleShareTapped(object sender, EventArgs e)
        {
            await ShareService.OpenShareSheet();
             App.Logger.Log("Share Sheet Opened - Settings");
        }

        private async void HandleLogoutTappedAsync(object sender, EventArgs e)
        {
            // A bottom popup that closes when the background is tapped.
            var popup = new Popup("logoutPopup", "Logout?");
            popup.IsBottomPopup = true;
            popup.CloseWhenBackgroundIsClicked = true;

            popup.AddPositiveAction("Logout", async () =>
            {
                App.Logger.Log("Logout");

                // Ends the session on the server, then locally, then replaces the main page with a
                // new navigation stack rooted at the welcome page before closing popups.
                await apiService.Execute(c => c.Logout());
                await App.LogoutNoUI();
             
                Application.Current.MainPage = new NavigationPage(App.Resolve<Welcome.WelcomePage>())
                    {BarBackgroundColor = Colors.Blue, BarTextColor = Colors.White};
                await PopupNavigation.Instance.PopPopupsSafely();
                await Navigation.PopToRootAsync();
            });
            // Logs out all devices on the server and then calls App.Logout; unlike the action
            // above, it does not set MainPage here.
            popup.AddNegativeAction("Logout All Devices", async () =>
            {
                App.Logger.Log("Logout");
                await apiService.Execute(c => c.LogoutAll());
                await App.Logout();
                await PopupNavigation.Instance.PopPopupsSafely();
                await Navigation.PopToRootAsync();
            });
            popup.AddDismiss(null);

            await popup.Show();
        }

        private async void HandleUnlinkLicense(object sender, EventArgs e)
        {
            var popup = new Popup("logoutPopup", "Unlink?");
            popup.IsLargePopup = true;

            popup.AddText("Unlinking your license will require it to be added again before it's available in the app.");
            popup.AddText("Note that you will not have to purchase your license again unless your physical license has changed.");

            popup.AddPositiveAction("Unlink", async () =>
            {
                // On failure the cell is re-enabled and the popup stays open. On success, state is
                // cleared and popups are closed before other subscribers are told to refresh the
                // license and pop to root.
                var success = await LicenseStateHelper.DeleteLicense(apiService);
                
                if (!success)
                {
                    tblCellUnlink.IsEnabled = true;
                    return;
                }

                App.Logger.Log("Unlinked License");
                await App.ClearLicenseState();
                await PopupNavigation.Instance.PopPopupsSafely();
                
                MessagingCenter.Send(App.MessageCenterSubscriber, "RefreshLicense");
                MessagingCenter.Send(App.MessageCenterSubscriber, "PopAllToRoot");
                
                DialogService.ShowSuccess(
                    "Your license has been successfully unlinked from this account.", 
                    "Success");
                
                // Removes the same license-bound cells as the no-license branch of OnTabAppearing,
                // so the page matches the cleared state without waiting for the next appearance.
                tblCellUnlink.IsEnabled = true;
                tblSection.Remove(tblCellUnlink);
                tblSection.Remove(tblCellHealthCardAssistance);
                tblSection.Remove(tblCellRenew);
                tblSection.Remove(tblCellDuplicate);
                tblSection.Remove(tblOrganDonorStatus);
            });
            popup.AddDismiss(() =>
            {
                tblCellUnlink.IsEnabled = true;
            });
            await popup.Show();
        }

        /// <summary>
        /// Disables the whole page while the push runs so a second tap cannot stack pages, and
        /// highlights the tapped cell until the push completes.
        /// </summary>
        private async Task HandleCellTapped(TableViewCell cell, ContentPage navigateToPage)
        {
            IsEnabled = false;
            
            cell.LabelTextColor = Colors.LightBlue;

            await Navigation.PushAsync(navigateToPage);

            cell.LabelTextColor = Colors.Charcoal;
            
            IsEnabled = true;
        }

        /// <summary>
        /// Reads the switch field rather than the sender, and reassigns the whole state object so
        /// the App.CurrentUserState setter receives the change.
        /// </summary>
        private void HandleTouchIdToggled(object sender, ToggledEventArgs e)
        {
            var currentSwitch = (Switch) sender;

            var userState = App.CurrentUserState;
            userState.UseTouchId = switchTouchId.IsToggled;
            App.CurrentUserState = userState;
        }

        private void ToggleTouchIdSwitch(object sender, EventArgs e)
        {
            // Tapping the row flips the switch, which raises Toggled and runs the handler above.
            switchTouchId.IsToggled = !switchTouchId.IsToggled;
        }

        private async void HandleOrganDonor(object sender, EventArgs e)
        {
            await OpenOrganDonorSite();
        }

        private async void HandleOrganDonorStatus(object sender, EventArgs e)
        {
            // The check time is stamped before the call, so "Last checked" updates even when the
            // call fails.
            App.LastOrganDonorStatusCheckDate = DateTime.UtcNow;
            
            var organDonorState = App.OrganDonorState;
            // The throttle applies only when a previous state exists and reports not found; a null
            // or found state calls the API unthrottled.
            var shouldUseThrottle = organDonorState?.IsFound == false;

            var result = await apiService.ExecWithThrottle<ValidatedQueryResult<OrganDonorStatusContract>, OrganDonorConfigState>(
                c => c.GetOrganDonorStatus(), organDonorState, shouldUseThrottle, false, false);
            
            if (result?.Result != null)
            {
                // A first successful result creates the state. On a null or errored result the
                // previous state, or null, is kept and saved back unchanged.
                organDonorState ??= new OrganDonorConfigState();
                organDonorState.IsFound = result.Result.IsFound;
                organDonorState.IsClaimed = result.Result.IsClaimed;
                organDonorState.Description = result.Result.Description;
            }

            App.OrganDonorState = organDonorState;
            SetOrganDonorStatus();
        
            // The not-found popup also shows when no state exists, for example after a first call
            // that failed.
            if (organDonorState?.IsFound != true)
            {
                var popup = new Popup("organDonorPopup", "Not Found");
                popup.AddText("We were unable to locate an Organ Donor registration linked to your driver's license or ID.");
                popup.AddPositiveAction("Click here to register", async () =>
                {
                    await OpenOrganDonorSite();
                }, true);
                popup.AddDismiss(null);

                await popup.Show();
            }
        }

        private async void HandleFaceTecTapped(object sender, EventArgs e)
        {
            // The loading dialog is hidden before the result is inspected, so error dialogs are
            // not covered by it.
            DialogService.ShowLoading("Initializing FaceTec SDK");
            var faceTecStatus = await faceTecManager.InitializeAsync();
            DialogService.HideLoading();

            // A null or errored status sets the same error label, but only an errored status lists
            // its errors.
            if (faceTecStatus == null)
            {
                tblCellFaceTecVersion.LabelText = "FaceTec Error: Could Not Initialize";
            }
            else if (faceTecStatus.HasErrors)
            {
                tblCellFaceTecVersion.LabelText = "FaceTec Error: Could Not Initialize";
                await DialogService.ShowErrors(faceTecStatus.Errors);
            }
            
            // Status is read again only when initialization returned true; a null status is
            // skipped by the null check.
            if (faceTecStatus?.Result == true)
            {
                await GetFaceTecStatus();   
            }
        }


        private async Task OpenOrganDonorSite()
        {
            var url = await GetOrganDonorUrl();

            await Launcher.OpenAsync(new Uri(url));
        }
        
        private string GetOrganDonorStatusUpdateText()
        {
            var lastUpdate = App.LastOrganDonorStatusCheckDate;

            // DateTime.MinValue, the default, means no check has ever been made.
            if (lastUpdate == DateTime.MinValue)
            {
                return "Tap to check status";
            }

            var result = RelativeTime.TimeAgo(lastUpdate);
            return "Last checked: " + result;
        }

        private async Task<string> GetOrganDonorUrl()
        {
            // Double quotes are stripped from the returned text, e.g. "abc" with quotes becomes
            // abc. A null response falls back to the built-in registry address.
            return (await apiService.Execute(x=>x.GetOrganDonorSiteUrl(App.OrganDonorState), false, false))?.Replace("\"", "") ?? "https://registry.donatelifela.org/RegisterGarviRex";
        }

        private void SetOrganDonorStatus()
        {
            lblLastOrganDonorStatusUpdate.Text = GetOrganDonorStatusUpdateText();

            // A null state or an IsFound that is not true shows the caution colours and "Not
            // registered".
            if (App.OrganDonorState?.IsFound ?? false)
            {
                frStatus.BackgroundColor = Resource.Helpers.Colors.Green;
                frStatus.BorderColor = Resource.Helpers.Colors.Green;
                lblOrganStatusText.Text = "Registered";
                lblOrganStatusText.TextColor = Resource.Helpers.Colors.White;
            }
            else
            {
                frStatus.BackgroundColor = Resource.Helpers.Colors.VerifyYouCaution;
                frStatus.BorderColor = Resource.Helpers.Colors.VerifyYouCaution;
                lblOrganStatusText.Text = "Not registered";
                lblOrganStatusText.TextColor = Resource.Helpers.Colors.VerifyYouCautionText;
            }
        }
        
        private async void HandleDeletePopupAsync(object sender, EventArgs e)
        {
            var popup = new DeleteAccountPopup(new DeleteAccountPopupViewModel());
            // HandleDelete is tied to Disappearing, so it runs however the popup closes and relies
            // on Confirmed to decide whether to act.
            popup.Disappearing += HandleDelete;
            await PopupNavigation.Instance.PushAsync(popup);

        }

        private async void HandleDelete(object o, EventArgs args)
        {
            var account = o as DeleteAccountPopup;

            // A sender that is not the delete popup, or an unconfirmed one, leaves the account
            // untouched.
            if (account != null && account.ViewModel.Confirmed)
            {
                var result = await apiService.Execute(c => c.DeleteAccount());
                
                // On a null or errored result the user stays signed in and sees the error; only
                // success leads to App.Logout.
                if (result == null || result.HasErrors)
                {
                    await DialogService.ShowError(
                        "It looks like there was an issue deleting your account, please contact our customer support for further assistance",
                        "Oops");

                    return;
                }
            
                await App.Logout();
            }
        }

        private async Task GetFaceTecStatus()
        {
            // Reads the status without awaiting it. Initialized shows the version; any other
            // status asks for a tap, which runs HandleFaceTecTapped to initialize and then calls
            // back here.
            var faceTecStatusResult = faceTecManager.GetStatus();

            if (faceTecStatusResult == null)
            {
                tblCellFaceTecVersion.LabelText = "FaceTec Error";
                await DialogService.ShowError("Status could not be determined", "FaceTec Error");
                return;
            }
            
            tblCellFaceTecVersion.LabelText = faceTecStatusResult.Status == FaceTecStatus.Initialized ? 
                "FaceTec Version: " + faceTecStatusResult.Version : 
                "FaceTec: Tap to get version";
        }
    }
}
