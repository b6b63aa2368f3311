// Stands in for 010's Configuration/SimpleInjectorConfiguration: the container with the Android
// head's registrations, each interface registered as 010 registers it, the Android-only services
// being this host's stand-ins (Services/). IOrientationHandler, which 010 leaves out but the app
// resolves, is registered too.
using System.Reflection;
using Common.Iso18013.Bluetooth;
using Common.Iso18013.Crypto;
using Common.Iso18013.NfcTransport;
using GarviRex.AndroidHost.Services;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Effects;
using GarviRex.Forms.Features.FaceTec.Services;
using GarviRex.Forms.Features.Permission.Services;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Logging;
using GarviRex.Forms.Notifications;
using GarviRex.Forms.PlatformServices;
using SimpleInjector;

namespace GarviRex.AndroidHost
{
    public static class SimpleInjectorConfiguration
    {
        public static Container Configure(MainActivity androidApp)
        {
            var container = new Container();

            container.Options.AllowOverridingRegistrations = true;
            // The app resolves its pages and view models without registering them, as SimpleInjector
            // before version 5 allowed by default; 5 must be told.
            container.Options.ResolveUnregisteredConcreteTypes = true;

            container.Register<IDeviceModelHelper, DeviceModelHelper>();
            container.RegisterSingleton<INotificationService>(() => new NotificationService());
            container.Register<ISettingsService, SettingsService>();
            container.RegisterSingleton<IAnalyticsLogger>(() => new EmptyAnalyticsLogger());
            container.RegisterSingleton<IBrightnessService, BrightnessService>();
            container.RegisterSingleton<IBarcodeScanningService, BarcodeScanningService>();
            container.RegisterSingleton<ICrossAutofillManager, AutofillManager>();
            container.RegisterSingleton<IImageResizer, ImageResizer>();
            container.Register<IFileOpener, FileOpener>();
            container.Register<IContentLoader, ContentLoader>();
            container.RegisterSingleton<IAppSettings, AppSettings>();
            container.Register<IScreenshotService, ScreenshotService>();
            container.Register<IDynamicLinkDecoder, DynamicLinkDecoder>();

            // The assembly of the head (010 registers the one holding MainActivity).
            container.Register(() => typeof(MainActivity).GetTypeInfo().Assembly);

            container.RegisterSingleton<IBleStatus>(() => new BleStatus());
            container.RegisterSingleton<IBleTransportProvider>(() => new BleTransportProvider());
            container.RegisterSingleton<INfcTransportProvider>(() => new NfcTransportProvider());
            container.RegisterSingleton<IPlatformCurveKeysProvider>(() => new CurveKeysProvider());

            container.Register<ISystemVersionChecker, SystemVersionChecker>();
            container.Register<IBluetoothPermission, BluetoothPermission>();
            container.Register<IFineLocationPermission, FineLocationPermission>();
#pragma warning disable CS0618
            container.Register<IObsoleteMdlPermissionService, ObsoleteMdlPermissionService>();
#pragma warning restore CS0618
            container.Register<IFaceTecService, FaceTecService>();

            // The host stands for Android 13 (API 33), which takes 010's BiometricService branch.
            container.RegisterSingleton<IBiometricService, BiometricService>();

            container.Register<IOrientationHandler, OrientationHandler>();

            return container;
        }
    }
}
