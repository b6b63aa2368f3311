// Stands in for the Android head's BrightnessService (IBrightnessService; its source is not in the
// tree). This host has no screen brightness: both calls do nothing.
using GarviRex.Forms.PlatformServices;

namespace GarviRex.AndroidHost.Services
{
    public class BrightnessService : IBrightnessService
    {
        public void IncreaseBrightness()
        {
        }

        public void ResetBrightness()
        {
        }
    }
}
