/*
 * Carries result text or an error message for a remote verification.
 */
namespace GarviRex.Common.Features.VerifyYouRemote {
    public class VerifyYouRemoteResultContract {
        public string ResultText { get; set; }
        public string ErrorMessage { get; set; }
    }
}
