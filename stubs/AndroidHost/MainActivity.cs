// Stands in for 010's Configuration/MainActivity, the Android head: OnCreate does what the
// activity's OnCreate does, in its order (Serilog, Essentials, the container, Forms, the screen
// size, the FormsApp, the deep link), then the activity's start and resume, and typed commands stand
// in for the user's touches and the OS's lifecycle calls.
//
// Run: dotnet run --project stubs/AndroidHost -- [--data DIR] [--assets DIR] [--face FILE] [--photo FILE]
//        [--location LAT,LON] [--biometric yes|no] [--nfc-port N] [--deny-permissions] [LINK]
//   --data DIR    the device's storage (Xamarin.Essentials' Preferences, SecureStorage, files); default ./hostdata
//   --assets DIR  the app's packaged files (an APK's assets); default Assets beside the program
//   --face FILE   the image the FaceTec stand-in answers a liveness check with
//   --photo FILE  the image the camera (Plugin.Media stand-in) takes
//   --location LAT,LON  the phone's location fix (Geolocation); without it the phone has no fix
//   --biometric yes|no  a biometric sensor whose prompt the user passes (yes) or cancels (no); without it, no sensor
//   --nfc-port N  the loopback port of the NFC field (default 18013); both hosts of one presentation use the same
//   --deny-permissions  the user answers every permission prompt with Deny (without it, Allow)
//   LINK          a link the app is opened with (the launching intent's data)
// Commands: tap N | type N TEXT | back | scan FILE | bg | fg | link URL | push [open] KEY=VALUE... | show | quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Iso18013.Util;
using GarviRex.AndroidHost.Services;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Dashboard;
using GarviRex.Forms.Features.Scanner;
using GarviRex.Forms.PlatformServices;
using Plugin.FirebasePushNotification;
using Serilog;
using Serilog.Events;
using Xamarin.Forms;

namespace GarviRex.AndroidHost
{
    public class MainActivity
    {
        Forms.Configuration.FormsApp formsApp;
        private bool isInitialLaunch;
        bool inBackground;

        readonly Dictionary<string, string> options;
        readonly string launchLink;
        readonly Screen screen = new Screen();
        readonly AutoResetEvent idle = new AutoResetEvent(false);

        MainActivity(Dictionary<string, string> options, string launchLink)
        {
            this.options = options;
            this.launchLink = launchLink;
        }

        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            string link = null;
            for (var index = 0; index < args.Length; index++)
            {
                if (args[index] == "--deny-permissions")
                    options["deny-permissions"] = "";
                else if (args[index].StartsWith("--") && index + 1 < args.Length)
                    options[args[index].Substring(2)] = args[++index];
                else
                    link ??= args[index];
            }

            // The phone's locale: a phone in the state runs in en-US (this machine's C locale would
            // give the invariant culture).
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");

            var activity = new MainActivity(options, link);
            MainLoop.Current.Run(activity.Launch, activity.OnIdle);
            return 0;
        }

        void Launch()
        {
            OnCreate();
            // The activity's start: Forms sends the application its start here.
            formsApp.SendStart();
            OnResume();

            // Typed lines are the touches; each is taken once the app has settled.
            new Thread(ReadCommands) { IsBackground = true, Name = "stdin" }.Start();
            // Changes made off the main thread (a dialog closed from a worker, say) are shown too.
            new Timer(_ => MainLoop.Current.Post(() => { }), null, 250, 250);
        }

        protected void OnCreate()
        {
            // Serilog is set up first so the rest of OnCreate can log. LargeBytesLog values are
            // logged as hex strings, and every level goes to StaticQueueSink.
            Log.Logger = new LoggerConfiguration()
                .Enrich.FromLogContext()
                .Enrich.WithProperty("SourceContext", "GarviRex")
                .Destructure.ByTransforming<LargeBytesLog>(b => HexUtil.BytesAsString(b.Data))
                .MinimumLevel.Debug()
                .WriteTo.Sink(new StaticQueueSink(), LogEventLevel.Verbose, null)
                .CreateLogger();

            isInitialLaunch = true;

            // Xamarin.Essentials.Platform.Init: the device's storage and camera.
            Xamarin.Essentials.Platform.DataFolder = Path.GetFullPath(Option("data") ?? "hostdata");
            Directory.CreateDirectory(Xamarin.Essentials.Platform.DataFolder);
            // Each Android app has a files folder of its own: the special folders the app writes
            // (Personal, LocalApplicationData) are the data folder's "files".
            var files = Directory.CreateDirectory(Path.Combine(Xamarin.Essentials.Platform.DataFolder, "files")).FullName;
            Environment.SetEnvironmentVariable("HOME", files);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", files);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", files);
            Xamarin.Essentials.Platform.Requested += request => Console.WriteLine("[device] " + request);
            Microsoft.AppCenter.AppCenter.InstallIdPath = Path.Combine(Xamarin.Essentials.Platform.DataFolder, "appcenter-installid");
            Plugin.Media.CrossMedia.PhotoPath = Option("photo");
            FaceTecService.FaceImagePath = Option("face");
            if (Option("location")?.Split(',') is [var latitude, var longitude])
                Xamarin.Essentials.Platform.Location = new Xamarin.Essentials.Location(double.Parse(latitude, CultureInfo.InvariantCulture), double.Parse(longitude, CultureInfo.InvariantCulture));
            Xamarin.Essentials.Platform.DenyPermissions = Option("deny-permissions") != null;
            BiometricService.UserPasses = Option("biometric") switch { "yes" => true, "no" => false, _ => null };
            if (Option("nfc-port") != null)
                Loopback.NfcPort = int.Parse(Option("nfc-port"));
            if (Option("assets") != null)
                FileOpener.PackageFolder = Path.GetFullPath(Option("assets"));

            var container = SimpleInjectorConfiguration.Configure(this);

            var display = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo;
            FormsPlatform.Init(display);

            // Converts pixels to density-independent units, e.g. 2160 px at density 3.0 gives 720.
            Forms.Configuration.App.ScreenHeight = (int)(display.Height / display.Density);
            Forms.Configuration.App.ScreenWidth = (int)(display.Width / display.Density);

            formsApp = new Forms.Configuration.FormsApp(container, AppDomain.CurrentDomain.GetAssemblies());
            screen.Follow(formsApp);
            FormsPlatform.LoadApplication(formsApp);

            if (launchLink?.IsFirebaseLink() == true)
            {
                // Only stored here, to be handled later by the Forms app.
                Forms.Configuration.App.PendingDeepLink = launchLink;
            }
        }

        protected void OnNewIntent(string link)
        {
            // Unlike OnCreate, a link is only kept once CurrentUserState is set.
            if (Forms.Configuration.App.CurrentUserState != null && link != null && link.IsFirebaseLink())
            {
                Forms.Configuration.App.PendingDeepLink = link;
            }
        }

        public void OnBackPressed()
        {
            // Back is ignored while a TermsPage is anywhere in the modal stack.
            var modalStackTermsPage = formsApp.MainPage.Navigation.ModalStack.FirstOrDefault(x => x.GetType() == typeof(TermsPage));
            if (modalStackTermsPage != null)
                return;

            // As Forms' activity does: the top popup takes back first, then the top page; a root
            // page that keeps nothing to go back to sends the app to the background.
            Rg.Plugins.Popup.Popup.SendBackPressed(() =>
            {
                var root = formsApp.MainPage.Navigation.ModalStack.LastOrDefault() ?? formsApp.MainPage;
                if (!root.SendBackButtonPressed())
                {
                    Console.WriteLine("[device] back: the app goes to the background");
                    Background();
                }
            });
        }

        protected void OnPause()
        {
            formsApp.AppBackgrounded();
        }

        protected void OnResume()
        {
            if (isInitialLaunch)
            {
                isInitialLaunch = false;
                return;
            }

            formsApp.AppForegrounded();
        }

        void Background()
        {
            Console.WriteLine("[device] the app is in the background");
            inBackground = true;
            OnPause();
            // The activity's stop: Forms sends the application to sleep.
            formsApp.SendSleep();
        }

        void Foreground(Action onNewIntent = null)
        {
            Console.WriteLine("[device] the app is in the foreground");
            inBackground = false;
            // The activity's restart: Forms resumes the application.
            formsApp.SendResume();
            // An intent that brings the activity back (a tapped notification) comes before its resume.
            onNewIntent?.Invoke();
            OnResume();
        }

        void OnIdle()
        {
            // Pages are told they appear or disappear first, and what that starts runs before the
            // screen is shown.
            if (screen.UpdateShownPages())
            {
                MainLoop.Current.Post(() => { });
                return;
            }
            screen.ShowIfChanged();
            idle.Set();
        }

        void ReadCommands()
        {
            while (true)
            {
                idle.WaitOne();
                var line = Console.ReadLine();
                if (line == null)
                {
                    MainLoop.Current.Quit();
                    return;
                }
                MainLoop.Current.Post(() => Command(line.Trim()));
            }
        }

        async void Command(string line)
        {
            var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return;
            string error = null;
            switch (parts[0])
            {
                case "quit":
                    MainLoop.Current.Quit();
                    return;
                case "show":
                    screen.Show();
                    return;
                case "bg":
                    if (inBackground)
                        error = "the app is in the background already";
                    else
                        Background();
                    break;
                case "fg":
                    if (!inBackground)
                        error = "the app is in the foreground already";
                    else
                        Foreground();
                    break;
                case "link" when parts.Length >= 2:
                    // Tapped in another app: the activity goes behind it (when it was in front), and on
                    // a later turn of the main loop gets the new intent and comes back to the front.
                    if (!inBackground)
                        Background();
                    MainLoop.Current.Post(() => Foreground(() => OnNewIntent(line.Substring(4).Trim())));
                    break;
                case "push" when parts.Length >= 2:
                    error = Push(line.Substring(4).Trim());
                    break;
                case "tap" or "type" or "back" or "scan" when inBackground:
                    error = "the app is in the background (fg brings it back)";
                    break;
                case "tap" when parts.Length == 2 && int.TryParse(parts[1], out var tapped):
                    error = screen.Tap(tapped);
                    break;
                case "type" when parts.Length >= 2 && int.TryParse(parts[1], out var typed):
                    error = screen.Type(typed, parts.Length == 3 ? parts[2] : "");
                    break;
                case "back":
                    OnBackPressed();
                    break;
                case "scan" when parts.Length >= 2:
                    error = await Scan(line.Substring(4).Trim());
                    break;
                default:
                    error = "commands: tap N | type N TEXT | back | scan FILE | bg | fg | link URL | push [open] KEY=VALUE... | show | quit";
                    break;
            }
            if (error != null)
                Console.Write(error + "\n> ");
        }

        /// <summary>
        /// The camera sees the image file, once the Camera permission is granted. What it decodes goes
        /// to the scanner the app set up, or, when none was set up, to the scanner page on screen.
        /// </summary>
        async Task<string> Scan(string path)
        {
            if (!File.Exists(path))
                return $"no file {path}";
            if (await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.Camera>() != Xamarin.Essentials.PermissionStatus.Granted)
                return "the camera reads nothing: the Camera permission is not granted";
            var service = Forms.Configuration.App.Resolve<IBarcodeScanningService>() as BarcodeScanningService;
            Func<BarcodeScanResult, Task> consumer;
            ScannerSymbology[] symbologies;
            if (service?.IsScanning == true && service.OnScanned != null)
            {
                consumer = service.OnScanned;
                symbologies = service.Symbologies;
            }
            else if (screen.CurrentPage?.BindingContext is ScannerPageViewModel scanner)
            {
                consumer = scanner.NativeScanningComplete;
                symbologies = scanner.Symbologies;
            }
            else
            {
                return "no scanner is open";
            }
            var result = BarcodeScanningService.Decode(path, symbologies);
            if (result == null)
                return $"no barcode found in {path}";
            Console.WriteLine($"[camera] {result.Symbology}: {result.BarcodeData.Length} characters");
            await consumer(result);
            return null;
        }

        /// <summary>
        /// The phone's push service: a notification's data (KEY=VALUE words; a word without "="
        /// goes on the value before it) arrives while the app runs, or with "open" the user taps it
        /// in the tray, which brings the app to the front and hands the data over from OnNewIntent
        /// (as FirebasePushNotificationManager.ProcessIntent does).
        /// </summary>
        string Push(string text)
        {
            var words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var open = words[0] == "open";
            var data = new Dictionary<string, object>();
            string key = null;
            foreach (var word in words.Skip(open ? 1 : 0))
            {
                var equals = word.IndexOf('=');
                if (equals > 0)
                    data[key = word.Substring(0, equals)] = word.Substring(equals + 1);
                else if (key != null)
                    data[key] += " " + word;
                else
                    return "push [open] KEY=VALUE...";
            }
            var push = (FirebasePushNotificationManager)CrossFirebasePushNotification.Current;
            if (!open)
                push.Receive(data);
            else if (inBackground)
                Foreground(() => push.Open(data));
            else
                push.Open(data);
            return null;
        }

        string Option(string name) => options.TryGetValue(name, out var value) ? value : null;
    }
}
