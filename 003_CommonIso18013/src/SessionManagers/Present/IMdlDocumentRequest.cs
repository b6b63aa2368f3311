using Common.Iso18013.Certificates;
using Common.Iso18013.OfflineRetrieval.Request;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Iso18013.SessionManagers.Present
{
	/// <summary>
	/// One reader request in a presentation session, answered by sending the response or by
	/// rejecting and closing.
	/// </summary>
	public interface IMdlDocumentRequest
	{
		DeviceRequest DeviceRequest { get; }
		/// <summary>
		/// Reader Authentication
		/// </summary>
		TrustResult ReaderAuthTrust { get; }
		/// <summary>
		/// Nullable, so null stays distinct from false, a failed verification.
		/// </summary>
		bool? ReaderAuthVerified { get; }
		/// <summary>
		/// Send the response for this document request, limited to the approved element keys
		/// (null sends every requested element)
		/// </summary>
		Task SendResponse(CancellationToken cancellationToken, List<string> approvedKeys);
		/// <summary>
		/// If this document request and the requested mdoc data can't be valid, this stops the session so that there's no indeterminate downloading of unauthorized data
		/// </summary>
		Task RejectAndClose();
	}
}
