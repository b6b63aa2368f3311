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
            // Rotation is relative to the display's natural orientation, so a tablet whose natural
            // orientation is landscape reports Rotation0 while held sideways.
            SurfaceOrientation surfaceOrientation = Application.Context.GetSystemService("window").JavaCast<IWindowManager>().DefaultDisplay.Rotation;

            // Rotation0 and Rotation180 map to Portrait; Rotation90 and Rotation270 map to
            // Landscape.
            return surfaceOrientation == SurfaceOrientation.Rotation0 || surfaceOrientation == SurfaceOrientation.Rotation180 ? DeviceOrientations.Portrait : DeviceOrientations.Landscape;
        }
    }
}
