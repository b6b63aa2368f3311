using Android.App;
using Android.Content;
using Android.Views;
using Java.Interop;
using GarviRex.Forms.PlatformServices;

namespace GarviRex.Droid.PlatformServices
{
    public class DeviceOrientationImplementation : IDeviceOrientation
    {
        public DeviceOrientationImplementation()
        {

        }

        public static void Init()
        {
        }

        public DeviceOrientations GetOrientation()
        {
            // The configuration orientation already accounts for the display's natural orientation,
            // so it is used to tell Landscape from Portrait.
            Android.Content.Res.Orientation configOrientation = Application.Context.Resources.Configuration.Orientation;
            return configOrientation == Android.Content.Res.Orientation.Landscape ? DeviceOrientations.Landscape : DeviceOrientations.Portrait;
        }
    }
}
