/*
 * Hosts the Xamarin.Forms app as the launcher activity and passes Android lifecycle events into
 * it. OnCreate sets up Serilog, the theme, the font scale, plugins, the SimpleInjector container
 * and the FormsApp in a fixed order. It then records any Firebase deep link from the launching
 * intent in App.PendingDeepLink. Later intents arrive through OnNewIntent, and permission results
 * complete tasks in the shared OutstandingPermissionChecks map. Pause and resume are forwarded to
 * FormsApp as background and foreground events, and LogcatLogListener mirrors Trace output to
 * logcat.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using AndroidX.AppCompat.Widget;
using Android.OS;
using Android.Runtime;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Android.Views;
using System.Threading.Tasks;
using GarviRex.Droid.Configuration;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Dashboard;
using GarviRex.Forms.Localization;
using Plugin.FirebasePushNotification;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Essentials;
using GarviRex.Droid.Effect;
using Android.Content.Res;
using LA_MDevice;
using FaceTecAuth;
using GarviRex.Droid.Features.FaceTec;
using GarviRex.Droid.Features.Biometric;
using Common.Iso18013.Util;
using GarviRex.Forms.Features.FaceTec;
using GarviRex.Forms.Features.FacetecIdentityDocumentCaptureResult;
using GarviRex.Forms.Features.FacetecSessionResult;
using GarviRex.Forms.Features.Pin;
using GarviRex.Forms.Helpers;
using Acr.UserDialogs;
using GarviRex.Droid.PlatformServices.Contract;
using GarviRex.Droid.Features.Pin;
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace GarviRex.Droid.Configuration
{
    /// <summary>
    /// Sends Trace output to logcat under the tag "trace.garvirex". A null message is logged as an
    /// empty string.
    /// </summary>
    public class LogcatLogListener : TraceListener
    {
        /// <summary>
        /// Write does not buffer until a newline, so each partial write becomes its own logcat
        /// entry, just as WriteLine does.
        /// </summary>
        public override void Write(string message)
        {
            Android.Util.Log.Debug("trace.garvirex", message ?? string.Empty);
        }

        public override void WriteLine(string message)
        {
            Android.Util.Log.Debug("trace.garvirex", message ?? string.Empty);
        }
    }

    /// <summary>
    /// SingleTop means a link opened while this activity is on top goes to OnNewIntent instead of
    /// creating a new instance.
    /// </summary>
    [Activity(Theme = "@style/GarviRexTheme.Splash", MainLauncher = true, Icon = "@mipmap/ic_launcher", RoundIcon = "@mipmap/ic_launcher_round", LaunchMode = LaunchMode.SingleTop, ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    [IntentFilter(new [] { Android.Content.Intent.ActionView },
    DataScheme = "https",
    DataHost = "dev-app.mobile-credential.example",
    DataPathPrefix = "/",
    Categories = new[] {
    Android.Content.Intent.CategoryDefault,
    Android.Content.Intent.CategoryBrowsable })]
    [IntentFilter(new [] { Android.Content.Intent.ActionView },
    DataScheme = "garvirex",
    DataHost = "verifyyoupro",
    Categories = new[] {
    Android.Content.Intent.CategoryDefault,
    Android.Content.Intent.CategoryBrowsable })]

    [IntentFilter(new [] { Android.Content.Intent.ActionView },
   DataScheme = "garvirex",
   DataHost = "verifyyoupro",
   DataPathPrefix = "/",
   Categories = new[] {
    Android.Content.Intent.CategoryDefault,
   Android.Content.Intent.CategoryBrowsable })]

    [IntentFilter(new[] { Android.Content.Intent.ActionView },
  DataScheme = "garvirex",
  DataHost = "credential",
  DataPathPrefix = "/",
  Categories = new[] {
    Android.Content.Intent.CategoryDefault,
  Android.Content.Intent.CategoryBrowsable })]

    public class MainActivity : FormsAppCompatActivity
    {
        // Created in OnCreate, and OnBackPressed, OnPause and OnResume dereference it, so they
        // rely on OnCreate having run.
        Forms.Configuration.FormsApp formsApp;

        // Static, so every instance of this activity shares it. Entries are keyed by permission
        // request code, and OnRequestPermissionsResult completes the matching entry with whether
        // all the requested permissions were granted.
        public static Dictionary<int, TaskCompletionSource<bool>> OutstandingPermissionChecks = new Dictionary<int, TaskCompletionSource<bool>>();
        // Makes the first OnResume after creation a no-op, so only later resumes are reported as
        // returning to the foreground.
        private bool isInitialLaunch;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Configured first so the later startup steps can log. LargeBytesLog values are logged
            // as hex text of their Data. The sink accepts Verbose, but the logger's Debug minimum
            // drops Verbose events before they reach it.
            Log.Logger = new LoggerConfiguration()
                .Enrich.FromLogContext()
                .Enrich.WithProperty("SourceContext", "GarviRex")
                .Destructure.ByTransforming<LargeBytesLog>(b => HexUtil.BytesAsString(b.Data))
                .MinimumLevel.Debug()
                .WriteTo.Sink(new StaticQueueSink(), LogEventLevel.Verbose, null)
                .CreateLogger();

            // Replaces the splash theme named in the activity attribute before base.OnCreate runs.
            SetTheme(Resource.Style.GarviRexTheme);

            AdjustFontScale();

            base.OnCreate(savedInstanceState);

            isInitialLaunch = true;

            Rg.Plugins.Popup.Popup.Init(this, savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            // Built with this activity so that platform services can capture it; the container is
            // then handed to FormsApp.
            var container = SimpleInjectorConfiguration.Configure(this);

            Xamarin.Forms.Forms.Init(this, savedInstanceState);

            PanCardView.Droid.CardsViewRenderer.Preserve();
            PinButtonViewRenderer.Init();

            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            // Converts pixels to density-independent units: a 1080 by 2400 pixel screen at density
            // 3.0 gives a ScreenWidth of 360 and a ScreenHeight of 800, truncated by the int cast.
            Forms.Configuration.App.ScreenHeight = (int)(Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density);
            Forms.Configuration.App.ScreenWidth = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);

            formsApp = new Forms.Configuration.FormsApp(container, AppDomain.CurrentDomain.GetAssemblies());
            LoadApplication(formsApp);

            Acr.UserDialogs.UserDialogs.Init(this);

            // The toolbar may be absent from the layout, so the action bar is set up only when it
            // is found.
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                SetSupportActionBar(toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                SupportActionBar.SetHomeButtonEnabled(false);
            }

            // Level 26 is Android 8.0, the first level with notification channels, so the default
            // channel id and name only apply there.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 26)
            {
                FirebasePushNotificationManager.DefaultNotificationChannelId = "FirebasePushNotificationChannel";
                FirebasePushNotificationManager.DefaultNotificationChannelName = "General";
            }

            FirebasePushNotificationManager.ProcessIntent(this, this.Intent);

            // Comprobación de firebase link por intent
            if (this.Intent?.DataString?.IsFirebaseLink() == true)
            {
                Forms.Configuration.App.PendingDeepLink = this.Intent?.DataString;
            }

            FaceTec.SetCustomization(FaceTecTheme.Get(this));
        }

        // Orientation and screen size are declared in ConfigChanges, so the activity is kept and
        // this runs instead of a restart. The font scale cap is then re-applied.
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            AdjustFontScale();
        }

        protected override void OnNewIntent(Intent intent)
        {
            // Replaces Intent so that later reads of it see the newest one. A Firebase link is
            // recorded only when CurrentUserState is set; otherwise the push plugin still gets the
            // intent, but no pending deep link is kept.
            this.Intent = intent;
            if (Forms.Configuration.App.CurrentUserState != null && intent != null && intent.DataString.IsFirebaseLink())
            {
                Forms.Configuration.App.PendingDeepLink = intent?.DataString;
            }
            FirebasePushNotificationManager.ProcessIntent(this, intent);
        }

        public void InitSessionComplete(Dictionary<string, object> data)
        {
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Raised on every permission result, whether or not a task is waiting for this request
            // code.
            App.IsShowingOSDialog = true;

            if (OutstandingPermissionChecks.ContainsKey(requestCode))
            {
                var t = OutstandingPermissionChecks[requestCode];
                // All is true for an empty grantResults array, so a result with no entries counts
                // as granted. TrySetResult leaves a task that is already completed unchanged.
                bool allGranted = grantResults.All(x => x == Android.Content.PM.Permission.Granted);
                t.TrySetResult(allGranted);
            }

            // Also forwarded to Xamarin.Essentials, so its own permission requests complete.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public override void OnBackPressed()
        {
            // While a TermsPage is anywhere in the modal stack, back presses are swallowed.
            var modalStackTermsPage = formsApp.MainPage.Navigation.ModalStack.FirstOrDefault(x => x.GetType() == typeof(TermsPage));
            if (modalStackTermsPage != null)
                return;

            base.OnBackPressed();
        }

        protected override void OnPause()
        {
            base.OnPause();
            formsApp.AppBackgrounded();
        }

        protected override void OnResume()
        {
            base.OnResume();

            if (isInitialLaunch)
            {
                isInitialLaunch = false;
                return;
            }

            formsApp.AppForegrounded();
        }

        // Lowers a font scale above 1 to 1 and leaves smaller scales as they are. For example, a
        // system scale of 1.3 at density 2.75 becomes 1.0 with a ScaledDensity of 2.75, so sp text
        // draws at the same size as dp.
        void AdjustFontScale()
        {
            Android.Content.Res.Configuration configuration = Resources.Configuration;

            if (configuration.FontScale > 1)
            {
                Android.Util.DisplayMetrics metrics = new Android.Util.DisplayMetrics();
                configuration.FontScale = 1;
                WindowManager.DefaultDisplay.GetMetrics(metrics);
                metrics.ScaledDensity = configuration.FontScale * metrics.Density;
                BaseContext.Resources.UpdateConfiguration(configuration, metrics);
            }
        }
    }
}
