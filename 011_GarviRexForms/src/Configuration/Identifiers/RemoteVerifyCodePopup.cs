/*
 * Identifier for the remote verify code popup with next and resubmit labels.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class RemoteVerifyCodePopup : BasePopup
    {
        public const string Id = "remoteVerifyCodePopup";
        public const string Next = "Next";
        public const string Resubmit = "Resubmit";
    }
}
