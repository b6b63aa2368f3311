/*
 * No values are given, so Initialized is 0 and is the default; inserting a member before it shifts
 * both numbers.
 */
namespace GarviRex.Forms.Features.FaceTec.Constants
{
    public enum FaceTecStatus
    {
        Initialized,
        NotInitialized
    }
}
