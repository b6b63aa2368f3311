/*
 * Removes a native view's border by dropping its background drawable and zeroing its margins and
 * padding.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Java.Security;
using GarviRex.Forms.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace GarviRex.Droid.Effect
{
    public class RemoveBorderEffect : PlatformEffect
    {
        /// <summary>
        /// The new MarginLayoutParams copies width and height from the current ones, and detaching
        /// restores nothing.
        /// </summary>
        protected override void OnAttached()
        {
            Control.Background = null;

            var marginLayoutParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
            marginLayoutParams.SetMargins(0, 0, 0, 0);
            Control.LayoutParameters = marginLayoutParams;
            Control.SetPadding(0,0,0,0);
        }

        protected override void OnDetached()
        {
        }
    }
}
