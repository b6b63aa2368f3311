using System;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Iso18013.SessionManagers.Present
{
    /// <summary>
    /// The presentation entry point, where Configure precedes StartSession. The bool result reports
    /// whether configuration succeeded; callers should check it before starting sessions.
    /// </summary>
    public interface IMdlPresentSessionFactory
    {
        /// <summary>
        /// Configures the factory - this should be called once at the start of the application and afterwards, as needed.
        /// </summary>
        Task<bool> Configure(MdlPresentConfigurationOptions mdlPresentConfigurationOptions);

        /// <summary>
        /// Starts the presentation session.
        /// </summary>
        /// <param name="handleStartCalled">Called to notify that a read has started.</param>
        /// <param name="handleDocumentRequest">Invoked when a document request is received.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>An object which represents the lifetime of this presentation session.</returns>
        Task<IMdlPresentSessionHandle> StartSession(Func<CancellationToken, Task> handleStartCalled, Func<IMdlDocumentRequest, CancellationToken, Task> handleDocumentRequest, CancellationToken cancellationToken);
    }
}
