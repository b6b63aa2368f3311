/*
 * Locks the screen of whichever activity Xamarin.Essentials reports as current to landscape or
 * portrait by setting that activity's requested orientation.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Hardware.Display;
using Android.Runtime;
using Android.Views;
using Xamarin.Essentials;
using GarviRex.Forms.PlatformServices;

namespace GarviRex.Droid.PlatformServices
{
    public class OrientationHandler : IOrientationHandler
    {
        public void ForceLandscape()
        {
            // The lock holds until RequestedOrientation is assigned again, for example by the
            // other method.
            Platform.CurrentActivity.RequestedOrientation = ScreenOrientation.Landscape;
        }

        public void ForcePortrait()
        {
            Platform.CurrentActivity.RequestedOrientation = ScreenOrientation.Portrait; ;
        }
    }
}
