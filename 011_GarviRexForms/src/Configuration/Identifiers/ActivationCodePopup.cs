/*
 * Identifier for the activation code popup, with its submit and resend labels.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class ActivationCodePopup : BasePopup
    {
        public const string Id = "activationCodePopup";
        public const string Submit = "Submit Code";
        public const string Resend = "Resend Code";
    }
}
