// Stands in for the Android head's ScreenshotService (IScreenshotService; its source is not in the
// tree), which sets or clears the window's secure flag. This host takes no screenshots: no-ops.
using GarviRex.Forms.PlatformServices;

namespace GarviRex.AndroidHost.Services
{
    public class ScreenshotService : IScreenshotService
    {
        public void Set(bool value)
        {
        }

        public void Allow()
        {
        }

        public void Block()
        {
        }
    }
}
