using System;
using System.Threading.Tasks;

namespace Common.Iso18013.SessionManagers.Reader
{
    /// <summary>
    /// Returned from the read session factory and represents the full lifetime of a read session.
    /// Use the returned object to provide initialization data.
    /// When done, call DisposeAsync at any time to end the service e.g. abort reading.
    /// </summary>
    public interface IMdlReadSessionHandle : IAsyncDisposable
    {
        /// <summary>
        /// Must be called with value from presentation session NfcV4Tag record after the user has verified their value.
        /// </summary>
        Task NfcTagRead(byte[] value);
 
        /// <summary>
        /// Must be called with value from presentation session QRCode value after the user has verified their value.
        /// </summary>
        Task QrCodeRead(string value);
    }

    /// <summary>
    /// Offered in MdlSupportedModes and passed back to ConnectUsing. Pass back one of the offered
    /// values, not an arbitrary mode.
    /// </summary>
    public enum MdlSupportedMode
    {
        BleCentral,
        BlePeripheral
    }
}
