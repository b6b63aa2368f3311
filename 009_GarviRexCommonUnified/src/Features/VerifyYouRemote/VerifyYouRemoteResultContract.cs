/*
 * Carries result text and an error message from a remote verification.
 */
namespace GarviRex.Common.Unified.Features.VerifyYouRemote
{
    public class VerifyYouRemoteResultContract
    {
        public string ResultText { get; set; }

        public string ErrorMessage { get; set; }
    }
}
