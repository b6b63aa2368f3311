/*
 * Layout orientation; Landscape is 0 and so the default.
 */
namespace GarviRex.Common.Unified.Features.Rendering
{
    public enum Orientation
    {
        Landscape,
        Portrait
    }
}
