/*
 * Allows or blocks screenshots, with Set choosing between them by a bool.
 */
namespace GarviRex.Forms.PlatformServices
{
    public interface IScreenshotService
    {
        void Set(bool value);
        void Allow();
        void Block();
    }
}
