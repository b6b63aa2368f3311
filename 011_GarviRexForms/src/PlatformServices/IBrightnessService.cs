/*
 * Raises screen brightness and resets it to an earlier level.
 */
namespace GarviRex.Forms.PlatformServices
{
    public interface IBrightnessService
    {
        void IncreaseBrightness();
        void ResetBrightness();
    }
}
