/*
 * Result of a secret lookup. Callers treat a non-blank ErrorMessage as failure and use SecretKey
 * only when none is set.
 */
namespace GarviRex.Common.Unified.Features.VerifyYou
{
    public class SecretResult {
        public byte[] SecretKey { get; set; }
        public string ErrorMessage { get; set; }
        public int DeviceSecretId { get; set; }
        public InternalVerifyYouErrorType ErrorType { get; set; }
    }
}
