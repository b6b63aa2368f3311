/*
 * Hides a control's ripple press feedback by making the ripple color transparent. Backgrounds that
 * are not a RippleDrawable are left alone, and detaching restores nothing.
 */
using Android.Content.Res;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace GarviRex.Droid.Effects
{
    public class RemoveRippleOnPressedEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            if (Control.Background is RippleDrawable ripple)
            {
                ripple.SetColor(ColorStateList.ValueOf(Color.Transparent.ToAndroid()));
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
