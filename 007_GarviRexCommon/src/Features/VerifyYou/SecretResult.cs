/*
 * Outcome of a secret lookup; callers treat a non-blank ErrorMessage as a failure before they
 * touch SecretKey.
 */
namespace GarviRex.Common.Features.VerifyYou
{
    public class SecretResult
    {
        public byte[] SecretKey { get; set; }
        public string ErrorMessage { get; set; }
        public int DeviceSecretId { get; set; }
        public InternalVerifyYouErrorType ErrorType { get; set; }
    }
}
