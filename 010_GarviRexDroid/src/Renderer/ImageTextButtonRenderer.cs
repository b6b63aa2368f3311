/*
 * Gives a frame-based button touch feedback on Android. A touch down raises the element's Pressed
 * event and dims the view to half opacity, and a touch up raises Released and restores full
 * opacity.
 */
using System;
using Android.Content;
using Android.Views;
using GarviRex.Forms.Controls.Buttons;
using Xamarin.Forms.Platform.Android;

namespace GarviRex.Droid.Renderer
{
    public class ImageTextButtonRenderer : FrameRenderer
    {
        public ImageTextButtonRenderer(Context context) : base(context) { }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action is MotionEventActions.Down)
            {
                (Element as ImageTextButton)?.Pressed?.Invoke(this, EventArgs.Empty);
                Alpha = 0.5f;
            }
            else if (e.Action is MotionEventActions.Up)
            {
                (Element as ImageTextButton)?.Released?.Invoke(this, EventArgs.Empty);
                Alpha = 1;
            }
            else if (e.Action is MotionEventActions.Cancel && (int)Android.OS.Build.VERSION.SdkInt > 28)
            {
                (Element as ImageTextButton)?.Released?.Invoke(this, EventArgs.Empty);
                Alpha = 1;
            }
            return base.OnTouchEvent(e);
        }
    }
}
