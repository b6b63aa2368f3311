using System;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Image
{
    /// <summary>
    /// Holds an image and lets the user pinch to zoom it (1x to 4x) around the pinch point and pan
    /// it while zoomed. Only the content is scaled, so a Scale the page sets on this view is kept.
    /// </summary>
    public class ImagePinchZoomView : ContentView
    {
        private const double MaxScale = 4;

        private double panStartX;
        private double panStartY;

        public ImagePinchZoomView()
        {
            var pinch = new PinchGestureRecognizer();
            pinch.PinchUpdated += OnPinchUpdated;
            GestureRecognizers.Add(pinch);

            var pan = new PanGestureRecognizer();
            pan.PanUpdated += OnPanUpdated;
            GestureRecognizers.Add(pan);
        }

        private void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (Content == null)
            {
                return;
            }

            if (e.Status == GestureStatus.Started)
            {
                Content.AnchorX = e.ScaleOrigin.X;
                Content.AnchorY = e.ScaleOrigin.Y;
            }
            else if (e.Status == GestureStatus.Running)
            {
                // e.Scale is the change since the last update.
                Content.Scale = Math.Max(1, Math.Min(MaxScale, Content.Scale * e.Scale));
                if (Content.Scale == 1)
                {
                    Content.TranslationX = 0;
                    Content.TranslationY = 0;
                }
            }
        }

        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            if (Content == null || Content.Scale <= 1)
            {
                return;
            }

            if (e.StatusType == GestureStatus.Started)
            {
                panStartX = Content.TranslationX;
                panStartY = Content.TranslationY;
            }
            else if (e.StatusType == GestureStatus.Running)
            {
                // The zoomed image may move by at most the part that overflows the view.
                var maxX = Content.Width * (Content.Scale - 1);
                var maxY = Content.Height * (Content.Scale - 1);
                Content.TranslationX = Math.Max(-maxX, Math.Min(maxX, panStartX + e.TotalX));
                Content.TranslationY = Math.Max(-maxY, Math.Min(maxY, panStartY + e.TotalY));
            }
        }
    }
}
