/*
 * Renders a Xamarin.Forms button as an Android button that keeps its text's letter case and uses a
 * yellow background drawable.
 */
using Android.Content;
using GarviRex.Forms.Utils;
using Xamarin.Forms.Platform.Android;

namespace GarviRex.Droid.Renderer
{
    public class AboutButtonRenderer : ButtonRenderer
    {
        public AboutButtonRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            // The base call runs first because it creates the native Control that the following
            // lines style.
            base.OnElementChanged(e);
            Control.SetAllCaps(false);
            Control.SetBackgroundResource(Resource.Drawable.YellowButtonBackground);
        }
    }
}
