/*
 * Opens the device settings screen.
 */
namespace GarviRex.Forms.PlatformServices
{
    public interface ISettingsService
    {
        void OpenSettings();
    }
}
