/*
 * Declares an asynchronously disposable channel that connects, sends request or response bytes,
 * sends a close notification and reports its progress as a communication state.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Iso18013.SessionManagers
{
    public interface ISessionCommunicationChannel: IAsyncDisposable
    {
        Task SendCloseNotification();

        Task Connect(CancellationToken cancellationToken);

        Task SendRequest(byte[] data, CancellationToken cancellationToken);
        
        Task SendResponse(byte[] data, CancellationToken cancellationToken);

        SessionCommunicationState State { get; }
    }

    public enum SessionCommunicationState
    {
        /// <summary>
        /// None is an alias of Idle, so the two names compare equal.
        /// </summary>
        Idle, Connecting, Connected, WaitingOnUs, WaitingOnThem, Closing, Closed, None = Idle
    }
}
