using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.Features.WildLife
{
    public static class WildlifeCardHelper
    {
        /// <summary>
        /// Removes the wildlife card stored on the device.
        /// </summary>
        public static void Delete()
        {
            App.WildlifeCardState = null;
        }
    }
}
