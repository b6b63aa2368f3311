/*
 * Declares the engagement data that a presenting session exposes as a QR code string.
 */
namespace Common.Iso18013.SessionManagers.Present
{
    public interface IMdlPresentInitialization
    {
        string QrCode { get; }
    }
}
