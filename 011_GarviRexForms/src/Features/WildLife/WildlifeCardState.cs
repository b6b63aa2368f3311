using GarviRex.Common.Unified.Features.Wildlife;

namespace GarviRex.Forms.Features.WildLife
{
    /// <summary>
    /// The wildlife card kept on the device (App.WildlifeCardState), as the server sent it.
    /// </summary>
    public class WildlifeCardState : WildlifeCardDto
    {
    }
}
