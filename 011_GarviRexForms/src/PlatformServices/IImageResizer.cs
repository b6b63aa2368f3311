/*
 * Returns image bytes resized to the given width and height.
 */
namespace GarviRex.Forms.PlatformServices
{
    public interface IImageResizer
    {
        byte[] ResizeImage(byte[] imageData, int width, int height);
    }
}
