/*
 * Answers Bluetooth and camera permission questions from the platform name, the Android OS version
 * and Xamarin.Essentials permission checks.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Helpers
{
    public static class PermissionsHelper
    {
        public static bool IsLegacyBluetoothPermissions()
        {
            return Device.RuntimePlatform == "Android" && Xamarin.Essentials.DeviceInfo.Version.Major < 12;
        }

        /// <summary>
        /// Android below version 12, and every platform other than iOS and Android, returns false.
        /// </summary>
        public static bool MdlRequiresBluetooth()
        {
            // iOS always requires Bluetooth for mdl
            if (Device.RuntimePlatform == "iOS") return true;

            return Device.RuntimePlatform == "Android" && Xamarin.Essentials.DeviceInfo.Version.Major >= 12;
        }

        public static async Task<bool> IsCameraPermissionGranted()
        {
            var cameraPermissionStatus = await Permissions.CheckStatusAsync<Permissions.Camera>();

            if (Device.RuntimePlatform == "Android")
            {
                // The || short-circuits, so the user is prompted only when the permission is not
                // already granted; the non-Android path below behaves the same way.
                return cameraPermissionStatus == PermissionStatus.Granted || await Permissions.RequestAsync<Permissions.Camera>() == PermissionStatus.Granted;
            }

            return cameraPermissionStatus == PermissionStatus.Granted || await Permissions.RequestAsync<Permissions.Camera>() == PermissionStatus.Granted;
        }
    }
}
