/*
 * Chooses the app's first page, keeps login, PIN and remote configuration state in step across
 * start, background and foreground, and syncs device configuration with the server. The
 * constructor sets up the SimpleInjector container through App.Configure before any App.Resolve
 * call, then picks the welcome or dashboard page and resolves the services the lifecycle methods
 * share. OnStart, AppForegrounded and AppBackgrounded read App.CurrentUserState, App.PinNumber and
 * loginSettings.KeepLoggedIn to decide whether to show the PIN page, log out, or fetch config.
 * SyncDeviceConfiguration runs only after the PIN page is shown, and it merges the server result
 * into App.ConfigState.
 */
using GarviRex.Common.Unified.Features.Config;
using GarviRex.Forms.Data;
using GarviRex.Forms.Features.Dashboard;
using GarviRex.Forms.Features.Navigation;
using GarviRex.Forms.Features.Pin;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Features.Welcome;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Logging;
using GarviRex.Forms.Network;
using GarviRex.Forms.Notifications;
using GarviRex.Forms.PlatformServices;
using GarviRex.Forms.Resource.Helpers;
using Colors = GarviRex.Forms.Resource.Helpers.Colors;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Configuration
{
    public partial class FormsApp : Application
    {
        private readonly ILogger logger;
        private readonly ApiService apiService;
        private readonly IAppSettings appSettings;
        private readonly ILoginSettings loginSettings;
        private readonly IContentLoader contentLoader;
        private readonly IAnalyticsLogger analyticsLogger;
        private readonly INotificationService notificationService;
        private readonly IConfigStateHelper configStateHelper;

        public FormsApp(Container container, IEnumerable<Assembly> assemblies)
        {
            InitializeComponent();

            FormsSimpleInjectorConfiguration.Configure(container, assemblies);
            App.Configure(container);

            // The welcome page is used when there is no API key or the stored PIN is null or
            // empty. For example, a saved API key with an empty PIN list still lands on the
            // welcome page. Only a key plus a non-empty PIN opens the dashboard.
            if (string.IsNullOrEmpty(App.CurrentUserState?.ApiKey) || App.PinNumber == null || !App.PinNumber.Any())
            {
                MainPage = new NavigationPage(App.Resolve<WelcomePage>())
                {
                    BarTextColor = Colors.White,
                    BarBackgroundColor = Colors.Blue
                };
            }
            else
            {
                MainPage = new DashboardPage();
            }

            logger = App.Resolve<ILogger>();
            apiService = App.Resolve<ApiService>();
            appSettings = App.Resolve<IAppSettings>();
            loginSettings = App.Resolve<ILoginSettings>();
            contentLoader = App.Resolve<IContentLoader>();
            analyticsLogger = App.Resolve<IAnalyticsLogger>();
            notificationService = App.Resolve<INotificationService>();
            configStateHelper = App.Resolve<IConfigStateHelper>();

            if (App.CurrentUserState?.KeepLoggedIn == true)
            {
                var userState = App.CurrentUserState;
                // The flag is copied into loginSettings before it is cleared on the stored state.
                // This lets ShowPinEntryOrLogin and AppBackgrounded still see it for the rest of
                // this run.
                loginSettings.KeepLoggedIn = userState.KeepLoggedIn;
                loginSettings.EmailAddress = userState.EmailAddress;

                //Ensures that "keep logged in" only counts once per start
                userState.KeepLoggedIn = false;
                App.CurrentUserState = userState;
            }
        }

        /// <summary>
        /// Steps run in order: load content on first launch or when not configured, start
        /// notifications and AppCenter, reset update-check state, force re-login or show the PIN
        /// page, fetch app config, then hook page tracking.
        /// </summary>
        protected override async void OnStart()
        {
            if (App.IsFirstLaunchForBuild || !appSettings.IsConfigured)
            {
                contentLoader.LoadAllContent();
            }

            notificationService.Initialize();

            AppCenter.Start(
                appSettings.AppCenterApiKey,
                typeof(Analytics),
                typeof(Crashes));
            Analytics.TrackEvent("Metadata", DeviceInfo.Metadata);

            if (App.IsFirstLaunchForBuild)
            {
                //Reset the update check state on install
                App.IsAppUpdateAvailable = false;
                App.LastUpdateCheckDate = DateTime.MinValue;
            }

            var user = App.CurrentUserState;
            // A user with an API key but without either device key pair half is logged out rather
            // than shown the PIN page.
            if (user != null && !string.IsNullOrEmpty(user?.ApiKey)
                && (user.ServerIssuedPublicKey == null || user.UserDevicePrivateKey == null))
            {
                DialogService.ShowError("We've recently made security updates that require you to re-authenticate.", "Login Required", "Close", null, false);
                await App.Logout();
            }
            else
            {
                if (App.IsShowingOSDialog)
                {
                    App.IsShowingOSDialog = false;
                    // Returning here also skips the config fetch and the PageAppearing
                    // subscription below for this start.
                    return;
                }

                await ShowPinEntryOrLogin();
            }

            // The first argument is true only when the configured API URL equals that exact
            // address.
            await configStateHelper.GetAppConfig(appSettings.ApiUrl.Equals("https://qa-api.wallet.example/api/v1"), false);
            Current.PageAppearing += (sender, e) =>
            {
                // Pages with an empty title and GradientHeaderNavigationPage instances are not
                // reported, so only titled content pages reach analytics.
                if (e.GetType() == typeof(GradientHeaderNavigationPage)
                    || string.IsNullOrEmpty(e.Title))
                    return;

                analyticsLogger.SetScreen(e.Title);
                Analytics.TrackEvent("Navigation", new Dictionary<string, string> { { "Page", e.Title } });
            };
        }

        /// <summary>
        /// Closes popups that should not survive backgrounding, cancels DialogService's shared
        /// token, and logs out sessions that did not ask to stay logged in. It then lets the
        /// visible view model react.
        /// </summary>
        public async void AppBackgrounded()
        {
            foreach (var popup in PopupNavigation.Instance.PopupStack)
            {
                var screen = popup as Controls.Popups.Popup;

                if (screen != null && !screen.ShouldRemainOpenWhenBackgrounded)
                {
                    // Each removal is queued onto the main thread rather than awaited inside the
                    // loop over the popup stack.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await PopupNavigation.Instance.RemovePageAsync(popup, false);
                    });
                }
            }

            DialogService.CancellationTokenSource.Cancel();

            if (!string.IsNullOrEmpty(App.CurrentUserState?.ApiKey)
                && !loginSettings.KeepLoggedIn)
            {
                // The server session is ended first, then local state is cleared by App.Logout.
                await App.Resolve<ApiService>().Execute(c => c.Logout());
                await App.Logout();
            }

            if (NavigationHelper.GetCurrentPage()?.BindingContext is IAppLifecycle vm)
            {
                await vm.OnAppBackground();
            }
        }

        public async void AppForegrounded()
        {
            // Returning from an OS dialog only clears the flag, so no PIN prompt or config fetch
            // happens for that foregrounding.
            if (App.IsShowingOSDialog)
            {
                App.IsShowingOSDialog = false;
            }
            else
            {
                await ShowPinEntryOrLogin();
                await configStateHelper.GetAppConfig(appSettings.ApiUrl.Equals("https://qa-api.wallet.example/api/v1"), false);
            }

            if (NavigationHelper.GetCurrentPage()?.BindingContext is IAppLifecycle vm)
            {
                await vm.OnAppForeground();
            }
        }

        /// <summary>
        /// Uses AuthenticationState.IsLoggedIn rather than the constructor's API key and PIN test
        /// to choose between the welcome page and the dashboard.
        /// </summary>
        public void ResetMainPage()
        {
            if (!AuthenticationState.IsLoggedIn())
            {
                MainPage = new NavigationPage(App.Resolve<WelcomePage>())
                {
                    BarBackgroundColor = Colors.Blue,
                    BarTextColor = Colors.White
                };
            }
            else
            {
                MainPage = new DashboardPage();
            }
        }

        private async Task ShowPinEntryOrLogin()
        {
            // Three outcomes: with an API key, keep-logged-in and a PIN, the PIN page is shown.
            // Otherwise a logged-in user is logged out. Anyone else is left as is.
            if (!string.IsNullOrEmpty(App.CurrentUserState?.ApiKey) && loginSettings.KeepLoggedIn && App.PinNumber != null)
            {
                var view = App.Resolve<PinAuthPage>();
                // If a PinAuthPage is already modal, touch authentication is re-triggered on it
                // instead of stacking a second PIN page.
                if (MainPage.Navigation.ModalStack.Any(m => m.GetType() == typeof(PinAuthPage)))
                {
                    var currentPage = MainPage.Navigation.ModalStack.FirstOrDefault(x => x.GetType() == typeof(PinAuthPage));
                    if (currentPage is PinAuthPage pinAuthPage)
                    {
                        await pinAuthPage.ShowTouchAuthenticationAsync();
                    }
                }
                else
                {
                    await MainPage.Navigation.PushModalAsync(view, false);
                }

                // Runs even while the PIN page is still showing. SyncDeviceConfiguration does its
                // own logged-in check.
                await SyncDeviceConfiguration();
            }
            else if (AuthenticationState.IsLoggedIn())
            {
                await App.Logout();
            }
        }

        private async Task SyncDeviceConfiguration()
        {
            // if there is not a current authenticated user, short circuit
            if (!AuthenticationState.IsLoggedIn())
            {
                return;
            }

            var userEmail = App.CurrentUserState.EmailAddress;
            AppCenter.SetUserId(userEmail);
            AppCenter.SetCustomProperties(DeviceInfo.CustomProperties);
            var contract = new ConfigurationSyncContract
            {
                DeviceContract = DeviceInfo.Current
            };

            // The throttle state is created once and then reused, so every ExecWithThrottle call
            // gets the same object.
            App.ConfigurationSyncContractState ??= new ConfigurationSyncContractState();
            var data = App.ConfigurationSyncContractState;

            var dto = await apiService.ExecWithThrottle(
                c => c.SyncConfiguration(contract),
                data,
                appSettings.ApiUrl.Equals("https://qa-api.wallet.example/api/v1"));

            // Merging happens only when App.ConfigState exists and a response came back with
            // HasErrors false. A null dto makes the comparison false, so nothing is changed.
            if (App.ConfigState is { } configState && dto?.HasErrors == false)
            {
                var verifyYouProCompanies = dto.Result?.VerifyYouProCompanies;

                // The delta holds companies new since the last sync. For example, new [A,B,C]
                // against stored [A,B] gives [C]. If either list is null, the delta is the whole
                // new list, or null.
                App.VerifyYouProCompanyDelta = verifyYouProCompanies != null && configState.VerifyYouProCompanies != null
                    ? verifyYouProCompanies.Except(configState.VerifyYouProCompanies).ToList()
                    : verifyYouProCompanies;

                // Each ?? keeps the previous value when the server sends no value for that
                // setting.
                configState.MdlAllowed = dto.Result?.MdlAllowed ?? configState.MdlAllowed;
                configState.VRAllowed = dto.Result?.VRAllowed ?? configState.VRAllowed;
                configState.VRRenewalAllowed = dto.Result?.VRRenewalAllowed ?? configState.VRRenewalAllowed;
                configState.MCOAllowed = dto.Result?.MCOAllowed ?? configState.MCOAllowed;
                configState.KnownVaccinations = dto.Result?.KnownVaccinations ?? configState.KnownVaccinations;
                configState.Hotlines = dto.Result?.Hotlines ?? configState.Hotlines;

                var dtTrustContracts = dto.Result?.DigitalCertificateTrustContracts;
                var certTrustContracts = configState.DigitalCertificateTrustContracts;
                // AssignCertTrust is called before the stored contracts are replaced, so it
                // receives both the new and the old lists.
                configStateHelper.AssignCertTrust(dtTrustContracts, certTrustContracts);

                configState.DigitalCertificateTrustContracts = dtTrustContracts ?? certTrustContracts;
                configState.VerifyYouProCompanies = verifyYouProCompanies;

                configStateHelper.ApplyTrustedCerts(configState);

                App.ConfigState = configState; //need to re-assign, object is a ref type

                // if there are no available verifications, reset the verify you pro company on the user's profile
                if (verifyYouProCompanies == null || !verifyYouProCompanies.Any())
                {
                    // The user state is read, changed and written back through
                    // App.CurrentUserState, the same pattern the constructor uses.
                    var userState = App.CurrentUserState;
                    userState.VerifyYouProCompanyId = null;
                    App.CurrentUserState = userState;
                }

                if (dto.Result.SendLicenseReminderEmail.HasValue)
                {
                    var userState = App.CurrentUserState;
                    userState.SendLicenseReminderEmails = dto.Result.SendLicenseReminderEmail.Value;
                    App.CurrentUserState = userState;
                }

                App.IsAppUpdateAvailable = dto.Result.UpdateAvailable;

                // Subscribers listening for "RefreshCompany" with FormsApp as sender are told the
                // company data may have changed.
                MessagingCenter.Send(this, "RefreshCompany");
            }
        }
    }
}
