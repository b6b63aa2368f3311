/*
 * Holds the title text for the duplicate license or ID order feature.
 */
namespace GarviRex.Forms.Features.Duplicate
{
    public static class Constants
    {
        public const string Title = "Order Duplicate License/ID";
    }
}
