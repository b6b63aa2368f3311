/*
 * Builds the SimpleInjector container that the Forms app resolves its platform services from,
 * mapping shared interfaces to Android implementations. MainActivity calls Configure in OnCreate
 * and passes the container to FormsApp, and several singleton factories capture that activity.
 * Plain Register calls use SimpleInjector's default transient lifestyle, creating a new instance
 * on each resolve. RegisterSingleton keeps one instance per container. The biometric service is
 * chosen by the device's Android version.
 */
using System.Reflection;
using Android.OS;
using GarviRex.Droid.Configuration;
using GarviRex.Droid.Effects;
using GarviRex.Droid.Features.Bluetooth;
using GarviRex.Droid.Features.Biometric;
using GarviRex.Droid.Features.Biometric.Legacy;
using GarviRex.Droid.Features.Crypto;
using GarviRex.Droid.Features.FaceTec.Services;
using GarviRex.Droid.Features.Nfc;
using GarviRex.Droid.Notifications;
using GarviRex.Droid.PlatformServices;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Effects;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Logging;
using GarviRex.Forms.Notifications;
using GarviRex.Forms.PlatformServices;
using SimpleInjector;
using Common.Iso18013.Bluetooth;
using Common.Iso18013.NfcTransport;
using Common.Iso18013.Crypto;
using GarviRex.Forms.Features.FaceTec.Services;
using GarviRex.Forms.Features.Permission.Services;

namespace GarviRex.Droid.Configuration
{
    public static class SimpleInjectorConfiguration
    {
        public static Container Configure(MainActivity androidApp)
        {
            var container = new Container();

            // Lets a later registration for the same service replace an earlier one instead of
            // throwing.
            container.Options.AllowOverridingRegistrations = true;

            container.Register<IDeviceModelHelper, DeviceModelHelper>();
            container.RegisterSingleton<INotificationService>(() => new NotificationService(androidApp));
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

            // Makes this platform assembly resolvable as an Assembly dependency, produced by the
            // delegate on each resolve.
            container.Register(() => typeof(MainActivity).GetTypeInfo().Assembly);

            // Injects Specific MDL types
            container.RegisterSingleton<IBleStatus>(() => new AndroidBleStatus(androidApp));
            // These factories run once, on first resolve, and keep the activity captured from
            // Configure.
            container.RegisterSingleton<IBleTransportProvider>(() => new AndroidBleTransportProvider(androidApp));
            container.RegisterSingleton<INfcTransportProvider>(() => new AndroidNfcTransportProvider(androidApp));
            container.RegisterSingleton<IPlatformCurveKeysProvider>(() => new AndroidCurveKeysProvider());

            container.Register<ISystemVersionChecker, SystemVersionChecker>();
            container.Register<IBluetoothPermission, BluetoothPermission>();
            container.Register<IFineLocationPermission, FineLocationPermission>();
            container.Register<IObsoleteMdlPermissionService, ObsoleteMdlPermissionService>();
            container.Register<IFaceTecService, FaceTecService>();

            // API levels below 28 (Android 9) use LegacyFingerprintService, and 28 and above use
            // BiometricService; API 27, for example, gets the legacy one.
            if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.P)
                container.RegisterSingleton<IBiometricService, LegacyFingerprintService>();
            else
                container.RegisterSingleton<IBiometricService, BiometricService>();

            return container;
        }
    }
}
