/*
 * Answers form-factor and platform questions from the Xamarin.Forms idiom and runtime platform
 * values.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Helpers
{
    public static class DeviceHelper
    {
        public static bool IsPhone()
        {
            return Device.Idiom == TargetIdiom.Phone;
        }

        public static bool IsTablet()
        {
            return Device.Idiom == TargetIdiom.Tablet;
        }

        /// <summary>
        /// True only on Android with an OS major version below 12; every other platform returns
        /// false.
        /// </summary>
        public static bool IsLegacyBluetooth()
        {
            if (Device.RuntimePlatform != "Android") return false;
            return Xamarin.Essentials.DeviceInfo.Version.Major < 12;
        }
    }
}
