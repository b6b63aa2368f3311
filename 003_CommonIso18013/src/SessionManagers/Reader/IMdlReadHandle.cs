using Common.Iso18013.OfflineRetrieval.Request;
using Common.Iso18013.OfflineRetrieval.Response;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Iso18013.SessionManagers.Reader
{
    /// <summary>
    /// Represents the lifetime of the read engage session. May be many device request/response pairs.
    /// Use this object to read more device responses.
    /// </summary>
    public interface IMdlReadHandle : System.IAsyncDisposable
    {
        /// <summary>
        /// Notifies remote party that this session is terminating and shuts down the read engage session.
        /// No more operations defined on this instance will work when this operation is complete.
        /// </summary>
        Task SendCloseNotification();

        /// <summary>
        /// Send a device request to the remote party and await a device response from the remote party.
        /// </summary>
        /// <returns>Remote party's device response.</returns>
        Task<IReadResponse> Request(DeviceRequest deviceRequest, CancellationToken cancellationToken);
   }
}
