/*
 * Selects a horizontal, vertical or None orientation for the scanner overlay line.
 */
namespace GarviRex.Forms.Features.VerifyYou
{
    public enum ScannerOverlayLineDisplayMode
    {
        Horizontal,
        Vertical,
        None
    }
}
