/*
 * Two orientations for rendering: Landscape is zero and Portrait is one.
 */
namespace GarviRex.Common.Features.Rendering
{
    public enum Orientation
    {
        Landscape,
        Portrait,
    }
}
