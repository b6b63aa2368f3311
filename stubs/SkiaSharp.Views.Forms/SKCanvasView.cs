// Stand-in for the SkiaSharp.Views.Forms package's SKCanvasView: with no native view to draw on,
// each paint creates a raster SKSurface of the view's size in the screen's pixels (layout units times
// the device's scaling factor, as Android's SKCanvasView paints) and raises PaintSurface on it. It
// paints when laid out with a new size and on InvalidateSurface; a view not laid out yet paints at
// its WidthRequest/HeightRequest, else at DefaultSize.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKCanvasView : View
    {
        private const int DefaultSize = 300;

        private bool painting;
        private bool repaint;

        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>Pixel size of the surface last painted.</summary>
        public SKSize CanvasSize { get; private set; }

        /// <summary>What was painted last (the screen the host shows draws it); null before the first paint.</summary>
        public SKImage LastImage { get; private set; }

        public void InvalidateSurface()
        {
            if (painting)
            {
                repaint = true;
                return;
            }

            painting = true;
            try
            {
                do
                {
                    repaint = false;
                    Paint();
                }
                while (repaint);
            }
            finally
            {
                painting = false;
            }
        }

        protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            PaintSurface?.Invoke(this, e);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (width > 0 && height > 0)
                InvalidateSurface();
        }

        private void Paint()
        {
            var width = PixelSize(Width, WidthRequest);
            var height = PixelSize(Height, HeightRequest);
            var info = new SKImageInfo(width, height, SKImageInfo.PlatformColorType, SKAlphaType.Premul);

            using (var surface = SKSurface.Create(info))
            {
                CanvasSize = new SKSize(width, height);
                OnPaintSurface(new SKPaintSurfaceEventArgs(surface, info));
                surface.Canvas.Flush();
                LastImage?.Dispose();
                LastImage = surface.Snapshot();
            }
        }

        private static int PixelSize(double size, double request)
        {
            if (size > 0) return (int)Math.Ceiling(size * Device.Info.ScalingFactor);
            if (request > 0) return (int)Math.Ceiling(request * Device.Info.ScalingFactor);
            return DefaultSize;
        }
    }
}
