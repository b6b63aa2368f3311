/*
 * Identifier for the remote verify approval popup, with labels for approving, rejecting and
 * retrying either choice.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class RemoteVerifyApprovalPopup : BasePopup
    {
        public const string Id = "remoteVerifyApprovalPopup";
        public const string Approve = "Approve";
        public const string Reject = "Reject";
        public const string ReApprove = "Retry Approval";
        public const string ReReject = "Retry Rejection";
    }
}
