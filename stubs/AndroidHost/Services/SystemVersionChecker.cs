// Stands in for the Android head's SystemVersionChecker (ISystemVersionChecker; its source is not
// in the tree), which compares Build.VERSION.SdkInt. The host stands for an Android 13 device.
using GarviRex.Forms.PlatformServices;

namespace GarviRex.AndroidHost.Services
{
    public class SystemVersionChecker : ISystemVersionChecker
    {
        /// <summary>The Android API level the host reports (33, Android 13).</summary>
        public const int SdkInt = 33;

        public bool IsGreaterThanOrEqualTo(int version) => SdkInt >= version;
    }
}
