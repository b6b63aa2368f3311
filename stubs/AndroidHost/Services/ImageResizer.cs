// Stands in for the Android head's ImageResizer (IImageResizer; its source is not in the tree),
// which scales a photo to the given size in pixels and gives it back as a JPEG: done with SkiaSharp.
using System.IO;
using GarviRex.Forms.PlatformServices;
using SkiaSharp;

namespace GarviRex.AndroidHost.Services
{
    public class ImageResizer : IImageResizer
    {
        public byte[] ResizeImage(byte[] imageData, int width, int height)
        {
            using var original = SKBitmap.Decode(imageData);
            using var resized = original.Resize(new SKImageInfo(width, height), SKFilterQuality.High);
            using var image = SKImage.FromBitmap(resized);
            using var data = image.Encode(SKEncodedImageFormat.Jpeg, 100);
            return data.ToArray();
        }
    }
}
