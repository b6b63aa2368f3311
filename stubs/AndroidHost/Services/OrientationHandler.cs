// Stands in for 010's PlatformServices/OrientationHandler (locks the activity's orientation). The
// host's screen does not turn: no-ops.
using GarviRex.Forms.PlatformServices;

namespace GarviRex.AndroidHost.Services
{
    public class OrientationHandler : IOrientationHandler
    {
        public void ForceLandscape()
        {
        }

        public void ForcePortrait()
        {
        }
    }
}
