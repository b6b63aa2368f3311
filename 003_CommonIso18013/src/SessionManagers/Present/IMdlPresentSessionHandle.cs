using System;
using System.Threading.Tasks;

namespace Common.Iso18013.SessionManagers.Present
{
    /// <summary>
    /// Returned from presentation session factory and represents the full lifetime of the presentation session.
    /// After received intitialization information for the remote party (such as the QrCode to display), await ResultTask to learn when the device request has been received and handled e.g. the answer has been sent.
    /// At any time, call DisposeAsync to abort this session object, in which the ResultTask instance will be aborted (see ResultTask docs for more info).
    /// </summary>
    public interface IMdlPresentSessionHandle : IAsyncDisposable
    {
        /// <summary>
        /// Provides initialization information which should be relayed to the other party. Available when present session starts provisioning.
        /// </summary>
        IMdlPresentInitialization MdlPresentInitialization { get; }

        /// <summary>
        /// Awaited to get the result of presentation session.
        /// </summary>
        Task<IMdlSessionResult> ResultTask { get; }
    }

    /// <summary>
    /// Selects which Bluetooth roles the holder offers. CentralModeOnly and PeripheralModeOnly
    /// limit engagement to one role, while Both lets the verifier choose.
    /// </summary>
    public enum MdlPresentBleTransportOptions
    {
        Both,
        CentralModeOnly,
        PeripheralModeOnly,
        CentralClientOnly = CentralModeOnly,
        PeripheralServerOnly = PeripheralModeOnly
    }
}
