using Common.Iso18013.OfflineRetrieval.Response;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Iso18013.SessionManagers.Reader
{
    /// <summary>
    /// This is provided when a reader engage request is detected by the reader factory.
    /// Use SupportedModes to show the user the list of modes and pass the user's choice back in ConnectUsing method.
    /// Once the connection is established with the remote party, this method will return an instance of IMdlReadHandle for you to send device requests with.
    /// </summary>
    public interface IMdlReadEngageRequest
    {
        /// <summary>
        /// Supported interactions modes. Pass selected mode to ConnectUsing.
        /// </summary>
        ICollection<MdlSupportedMode> MdlSupportedModes { get; }

        /// <summary>
        /// Connect to party and start an instance of IMdlReadHandle to read more device requests.
        /// </summary>
        /// <param name="selectedMode">Mode selected by the user.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Read handle to read device requests.</returns>
        Task<IMdlReadHandle> ConnectUsing(MdlSupportedMode selectedMode, CancellationToken cancellationToken);
    }

    /// <summary>
    /// The result of one device request. RemoteClosed applies per response, so a reader loop must
    /// stop issuing requests once it is true, even if this response carried data.
    /// </summary>
    public interface IReadResponse 
    {
        /// <summary>
        /// Contents of device response.
        /// </summary>
        DeviceResponse DeviceResponse { get; }

        /// <summary>
        /// True when the remote party has ended the session and no more API calls can be made.
        /// </summary>
        bool RemoteClosed { get; }

        /// <summary>
        /// Contains information about whether the received response was signed with a trusted signer given the roots in the configuration options.
        /// Note - not indicative of any trust that the CLIENT may have. That logic needs to be validated externally.
        /// </summary>
        Common.Iso18013.Certificates.TrustResult TrustResult { get; }

        /// <summary>
        /// Lists authencity failures as computed when received.
        /// </summary>
        ICollection<AuthenticityFailures> AuthenticityFailures { get; }
    }

    /// <summary>
    /// Each value records one check that failed on receipt. An empty AuthenticityFailures
    /// collection means none of these checks failed. It does not mean the signer is trusted, which
    /// TrustResult reports separately. MsoSignatureInvalid and MsoDigestsInvalid concern the
    /// issuer-signed data, and DeviceAuthInvalid concerns the holder device's own authentication.
    /// Several can be present at once.
    /// </summary>
    public enum AuthenticityFailures
    {
        MsoSignatureInvalid,
        MsoDigestsInvalid,
        DeviceAuthInvalid,
        DocumentSigningFailed = MsoSignatureInvalid,
        TamperedDocument = MsoDigestsInvalid,
        InvalidMacOrSignature = DeviceAuthInvalid
    }
}
