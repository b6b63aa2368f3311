/*
 * Keeps app-wide state and services in one static class. Configure must run first: it stores the
 * SimpleInjector container and resolves the services the other members use later. Most state
 * properties load lazily from secure storage on first read and write through to it on every set,
 * keyed by the property's own name; LicenseMdl is stored as Base64-encoded CBOR instead. The clear
 * and logout methods reset those properties, delete the curve keys, files and database, and Logout
 * then swaps the main page. A connectivity handler keeps IsOnline current, and ScreenshotAlert
 * shows a popup unless the visible page opts out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;
using Common.Iso18013.Certificates;
using Common.Iso18013.Crypto;
using Common.Iso18013.OfflineRetrieval.Response;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Common.Unified.Features.Hotlines;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.Features.VerifyYou;
using GarviRex.Forms.Cache;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.CredentialLogs.Domain;
using GarviRex.Forms.Credentials.Configuration;
using GarviRex.Forms.Data;
using GarviRex.Forms.Features;
using GarviRex.Forms.Features.ConcealedCarryPermit.Configuration;
using GarviRex.Forms.Features.Dashboard;
using GarviRex.Forms.Features.FeatureManagement;
using GarviRex.Forms.Features.HealthCard;
using GarviRex.Forms.Features.Mdl.Domain;
using GarviRex.Forms.Features.Mdl.Models;
using GarviRex.Forms.Features.Navigation;
using GarviRex.Forms.Features.Users;
using GarviRex.Forms.Features.Welcome;
using GarviRex.Forms.Features.WildLife;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Logging;
using Refit;
using SimpleInjector;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GarviRex.Forms.Configuration
{
    public static class App
    {
        /// <summary>
        /// Set only by Configure; Resolve and the state helpers that use resolved services depend
        /// on Configure having run first.
        /// </summary>
        private static Container Container;

        /// <summary>
        /// Each GetInstance call throws if its service isn't registered in the container, so
        /// registration must be complete before this runs.
        /// </summary>
        public static void Configure(Container container)
        {
            Container = container;
            Logger = container.GetInstance<ILogger>();

            curveKeysProvider = container.GetInstance<IPlatformCurveKeysProvider>();
            cborSerializer = container.GetInstance<ICborSerializer>();
            cborDeserializer = container.GetInstance<ICborDeserializer>();
            trustProvider = container.GetInstance<IIssuingAuthorityTrustProvider>();
            sqliteService = container.GetInstance<ISQLiteService>();
            mdlShareLogRepository = container.GetInstance<IMdlShareLogRepository>();
            credentialLogRepository = container.GetInstance<ICredentialLogRepository>();

            // Seeds IsOnline before subscribing, so it is correct before the first change event;
            // only full Internet access counts as online.
            IsOnline = Connectivity.NetworkAccess == NetworkAccess.Internet;
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;

            // Tracking must start here for IsFirstLaunchForBuild to reflect the current build.
            VersionTracking.Track();

            MessageCenterSubscriber = new GenericMessageCenterSubscriber();
        }

        public static bool IsOnline { get; set; }
        public static bool IsFirstLaunchForBuild => VersionTracking.IsFirstLaunchForCurrentBuild;
        public static int ScreenWidth { get; set; }
        public static int ScreenHeight { get; set; }
        public static Thickness TitleViewMargin { get; set; }
        public static Thickness PageInsets { get; set; }
        public static bool FailedRefresh { get; set; }
        public static bool IsShowingOSDialog { get; set; }
        public static bool ShouldNotShowScreenshotPopup { get; set; }
        public static bool HasPerformedVehicleListRefresh { get; set; }
        public static ILogger Logger { get; set; }

        /// <summary>
        /// Uses the local hour, so hours 0 through 6 and 18 through 23 count as night: 6:59 is
        /// night, 7:00 is day, 17:59 is day and 18:00 is night.
        /// </summary>
        public static bool IsNightMode => DateTime.Now.Hour <= 6 || DateTime.Now.Hour >= 18;

        public static GenericMessageCenterSubscriber MessageCenterSubscriber { get; private set; }
        private static bool isDisplayingScreenshotAlert { get; set; }
        public static bool IsAppUpdateAvailable { get; set; }
        public static T Resolve<T>() where T : class => Container.GetInstance<T>();
        public static object Resolve(Type type) => Container.GetInstance(type);

        /// <summary>
        /// Each backing field caches its property's value; null means not yet loaded, so a null
        /// value is read from secure storage again on every access.
        /// </summary>
        private static UserState userState;

        /// <summary>
        /// The storage key comes from CallerMemberName, so it is the property name
        /// "CurrentUserState"; renaming a state property changes its key and orphans the stored
        /// value.
        /// </summary>
        public static UserState CurrentUserState
        {
            get => GetSerializedState(ref userState);
            set => SetSerializedState(ref userState, value);
        }

        private static Dictionary<string, JwkDto> issuers;

        private static LicenseContract licenseState;
        private static LicenseDetailsContract licenseDetailsState;
        private static ConfigState configState;
        private static ConfigurationSyncContractState configurationSyncContractState;
        private static FeatureFlagState featureFlagState;
        private static CovidStatusState covidStatusState;
        private static CovidHealthCardState covidHealthCardState;
        private static WildlifeCardState wildlifeCardState;
        private static OrganDonorConfigState organDonorState;
        private static MdlSettingsState mdlSettingsState;
        private static MdlKeyState mdlKeyState;
        private static LoggingState diagnosticLogs;
        private static List<char> pinNumber;
        private static List<VerifyYouProCompanyContract> verifyYouProCompanyDelta;
        private static List<HotlineDto> hotlines;

        private static SQLiteDatabaseConnectionState sqliteDatabaseConnectionState;

        private static IssuerSigned licenseMdl;

        private static ConcealedCarryPermitConfigState concealedCarryPermitConfigState;
        private static IPlatformCurveKeysProvider curveKeysProvider;
        private static ISQLiteService sqliteService;

        private static IMdlShareLogRepository mdlShareLogRepository;
        private static ICredentialLogRepository credentialLogRepository;

        private static ICborSerializer cborSerializer;
        private static ICborDeserializer cborDeserializer;
        private static IIssuingAuthorityTrustProvider trustProvider;
        /// <summary>
        /// These two keys live in plain Preferences, not secure storage, and hold only dates.
        /// </summary>
        private const string lastUpdateCheckDateKey = "garvirex_lastUpdateCheckDate_key";
        private const string lastOrganDonorStatusCheckDateKey = "garvirex_OrganDonorStatusCheckDate_key";

        /// <summary>
        /// Names of the two platform curve keys; both are removed whenever license or mdl state is
        /// cleared.
        /// </summary>
        public const string MdlCurveKeyNameA = "mdlKey_a";
        public const string MdlCurveKeyNameB = "mdlKey_b";

        public static LicenseContract LicenseState
        {
            get => GetSerializedState(ref licenseState);
            set => SetSerializedState(ref licenseState, value);
        }

        public static LicenseDetailsContract LicenseDetailsState
        {
            get => GetSerializedState(ref licenseDetailsState);
            set => SetSerializedState(ref licenseDetailsState, value);
        }

        public static ConfigState ConfigState
        {
            get => GetSerializedState(ref configState);
            set => SetSerializedState(ref configState, value);
        }

        public static FeatureFlagState FeatureFlagState
        {
            get => GetSerializedState(ref featureFlagState);
            set => SetSerializedState(ref featureFlagState, value);
        }

        public static ConfigurationSyncContractState ConfigurationSyncContractState
        {
            get => GetSerializedState(ref configurationSyncContractState);
            set => SetSerializedState(ref configurationSyncContractState, value);
        }

        public static CovidHealthCardState CovidHealthCardState
        {
            get => GetSerializedState(ref covidHealthCardState);
            set => SetSerializedState(ref covidHealthCardState, value);
        }

        public static WildlifeCardState WildlifeCardState
        {
            get => GetSerializedState(ref wildlifeCardState);
            set => SetSerializedState(ref wildlifeCardState, value);
        }

        public static SQLiteDatabaseConnectionState SQLiteDatabaseState
        {
            get => GetSerializedState(ref sqliteDatabaseConnectionState);
            set => SetSerializedState(ref sqliteDatabaseConnectionState, value);
        }

        [Obsolete]
        public static CovidStatusState CovidStatusState
        {
            get => GetSerializedState(ref covidStatusState);
            set => SetSerializedState(ref covidStatusState, value);
        }

        public static List<VerifyYouProCompanyContract> VerifyYouProCompanyDelta
        {
            get => GetSerializedState(ref verifyYouProCompanyDelta);
            set => SetSerializedState(ref verifyYouProCompanyDelta, value);
        }

        public static List<HotlineDto> Hotlines
        {
            get => GetSerializedState(ref hotlines);
            set => SetSerializedState(ref hotlines, value);
        }

        /// <summary>
        /// The PIN is kept as a list of characters in secure storage under the key "PinNumber".
        /// </summary>
        public static List<char> PinNumber
        {
            get => GetSerializedState(ref pinNumber);
            set => SetSerializedState(ref pinNumber, value);
        }

        public static string PendingDeepLink { get; set; }

        /// <summary>
        /// Reads DateTime.MinValue until a check date has been saved.
        /// </summary>
        public static DateTime LastUpdateCheckDate
        {
            get => Preferences.Get(lastUpdateCheckDateKey, DateTime.MinValue);
            set => Preferences.Set(lastUpdateCheckDateKey, value);
        }

        public static OrganDonorConfigState OrganDonorState
        {
            get => GetSerializedState(ref organDonorState);
            set => SetSerializedState(ref organDonorState, value);
        }

        public static ConcealedCarryPermitConfigState ConcealedCarryPermitConfigState
        {
            get => GetSerializedState(ref concealedCarryPermitConfigState);
            set => SetSerializedState(ref concealedCarryPermitConfigState, value);
        }

        public static DateTime LastOrganDonorStatusCheckDate
        {
            get => Preferences.Get(lastOrganDonorStatusCheckDateKey, DateTime.MinValue);
            set => Preferences.Set(lastOrganDonorStatusCheckDateKey, value);
        }

        /// <summary>
        /// Unlike the other state properties, this one goes through the CBOR helpers, so it is
        /// stored as a Base64 string rather than as an object.
        /// </summary>
        public static IssuerSigned LicenseMdl
        {
            get => GetCborSerializedState(ref licenseMdl);
            set => SetCborSerializedState(ref licenseMdl, value);
        }

        public static MdlSettingsState MdlSettingsState
        {
            get => GetSerializedState(ref mdlSettingsState);
            set => SetSerializedState(ref mdlSettingsState, value);
        }

        public static MdlKeyState MdlKeyState
        {
            get => GetSerializedState(ref mdlKeyState);
            set => SetSerializedState(ref mdlKeyState, value);
        }

        public static LoggingState DiagnosticLogs
        {
            get => GetSerializedState(ref diagnosticLogs);
            set => SetSerializedState(ref diagnosticLogs, value);
        }

        /// <summary>
        /// Assigning default writes null through the setter, clearing both the cache and the stored
        /// value, before the license data is cleared.
        /// </summary>
        public static async Task ClearUserAndLicenseState()
        {
            CurrentUserState = default;
            PinNumber = default;
            await ClearLicenseState();
        }

        /// <summary>
        /// The synchronous clears (cached values, curve keys, stored states, card and license
        /// files) all run before the database delete is awaited. Resetting the organ donor check
        /// date to MinValue makes it read as never checked.
        /// </summary>
        public static async Task ClearLicenseState()
        {
            LicenseMdl = null;
            curveKeysProvider.ClearKey(MdlCurveKeyNameA);
            curveKeysProvider.ClearKey(MdlCurveKeyNameB);
            LicenseState = default;
            LicenseDetailsState = default;
            CovidHealthCardState = null;
            OrganDonorState = default;
            LastOrganDonorStatusCheckDate = DateTime.MinValue;
            HealthCardFileHelper.Delete();
            LicenseFileHelper.DeleteLicenseFile();
            WildlifeCardHelper.Delete();
            await sqliteService.Delete();
        }

        /// <summary>
        /// Narrower than ClearLicenseState: it also empties the share and credential log
        /// repositories, but leaves the license states, files and database as they are.
        /// </summary>
        public static void ClearMdlState()
        {
            LicenseMdl = null;
            mdlShareLogRepository.Clear();
            credentialLogRepository.Clear();
            curveKeysProvider.ClearKey(MdlCurveKeyNameA);
            curveKeysProvider.ClearKey(MdlCurveKeyNameB);
        }

        public static async Task Logout()
        {
            await LogoutNoUI();

            Application.Current.MainPage = new GradientHeaderNavigationPage(Resolve<WelcomePage>());
        }

        /// <summary>
        /// Adds the config and config-sync states and the logger's logout to the user and license
        /// clear; feature flags, mdl settings and other state are left untouched.
        /// </summary>
        public static async Task LogoutNoUI()
        {
            await ClearUserAndLicenseState();
            ConfigState = default;
            ConfigurationSyncContractState = default;
            Logger.Logout();
        }

        /// <summary>
        /// The flag stops a second popup from stacking while one is open; it is reset on each early
        /// return and when the popup is dismissed.
        /// </summary>
        public static async void ScreenshotAlert()
        {
            if (isDisplayingScreenshotAlert || ShouldNotShowScreenshotPopup)
                return;

            isDisplayingScreenshotAlert = true;

            // Two page layouts are checked, with the dashboard either as the main page or as the
            // root of a navigation page. If the visible tab's root page has IsScreenshotBlocked
            // false, no popup appears; any other layout falls through and shows it.
            if (Application.Current.MainPage is DashboardPage dashboard &&
               dashboard.CurrentPage is NavigationPage nav &&
               nav.RootPage is BaseContentPage page &&
               !page.IsScreenshotBlocked)
            {
                isDisplayingScreenshotAlert = false;
                return;
            }

            if (Application.Current.MainPage is NavigationPage navPage &&
                navPage.RootPage is DashboardPage dashboardPage &&
                dashboardPage.CurrentPage is NavigationPage nav2 &&
                nav2.RootPage is BaseContentPage page2 &&
                !page2.IsScreenshotBlocked)
            {
                isDisplayingScreenshotAlert = false;
                return;
            }

            var popup = new Popup("screenshotPopup", "Whoa there\u2026");
            popup.AddText("We noticed you just took a screenshot! For your security, we do not recommend taking or saving any photos of your GarviRex credentials on your device.", false);
            popup.AddDismiss(() => isDisplayingScreenshotAlert = false);

            await popup.Show(true);
        }

        /// <summary>
        /// The ??= loads from storage only while the cache is null, blocking on the storage task
        /// until it completes.
        /// </summary>
        private static T GetSerializedState<T>(ref T instance, [CallerMemberName] string key = "")
            where T : class
        {
            return instance ??= Data.SecureStorageService.GetObject<T>(key).Result;
        }

        /// <summary>
        /// The decoded value isn't assigned to instance, so each read made before a set decodes
        /// from storage again.
        /// </summary>
        private static T GetCborSerializedState<T>(ref T instance, [CallerMemberName] string key = "")
        {
            if (instance is not null)
                return instance;

            var stateContent = Data.SecureStorageService.GetObject<string>(key).Result;

            // An empty or whitespace string is what SetCborSerializedState stores for null, so it
            // maps back to default here.
            if (string.IsNullOrWhiteSpace(stateContent))
                return default;

            var bytes = Convert.FromBase64String(stateContent);

            return cborDeserializer.Deserialize<T>(bytes);
        }

        /// <summary>
        /// The cache is updated before the blocking write, so later reads see the new value without
        /// going back to storage.
        /// </summary>
        private static void SetSerializedState<T>(ref T instance, T value, [CallerMemberName] string key = "")
            where T : class
        {
            instance = value;

            Data.SecureStorageService.StoreObject(key, value).Wait();
        }

        private static void SetCborSerializedState<T>(ref T instance, T value, [CallerMemberName] string key = "")
        {
            instance = value;

            // Null is stored as an empty string, which the getter treats as no value.
            if (instance is null)
                Data.SecureStorageService.StoreObject(key, string.Empty).Wait();
            else
            {
                var stateContent = Convert.ToBase64String(cborSerializer.Serialize(instance));

                Data.SecureStorageService.StoreObject(key, stateContent).Wait();
            }
        }

        /// <summary>
        /// Fires on every connectivity change and recomputes IsOnline with the same rule Configure
        /// uses.
        /// </summary>
        private static void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            IsOnline = e.NetworkAccess == NetworkAccess.Internet;
        }
    }
}
