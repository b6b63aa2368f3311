/*
 * Registers an Android renderer for every Xamarin.Forms Label that turns off the native view's
 * extra font padding when the label's font family contains "Poppins".
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using GarviRex.Droid.Renderer;

[assembly: ExportRenderer(typeof(Label), typeof(LabelPaddingRenderer))]

namespace GarviRex.Droid.Renderer
{
    public class LabelPaddingRenderer : LabelRenderer
    {   
        public LabelPaddingRenderer(Context context) : base(context)
        {
            this.AutoPackage = false;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            // The base call runs first because it creates the native Control; the match below is
            // case-sensitive.
            base.OnElementChanged(e);
            if (this.Element != null && this.Element.FontFamily != null && this.Element.FontFamily.Contains("Poppins"))
            {
                Control?.SetIncludeFontPadding(false);
            }
        }
    }
}
