/*
 * Result of decoding a VerifyYou code. A non-blank ErrorMessage marks a failure, and ErrorType
 * stays null on the success path.
 */
using System;

namespace GarviRex.Common.Features.VerifyYou
{
    public class DecodedVerifyYouMessage
    {
        public string ErrorMessage { get; set; }
        public int DeviceSecretId { get; set; }
        public VerifyYouDataScopes VerifyYouDataScopesFlags { get; set; }
        public DateTimeOffset Generated { get; set; }
        public InternalVerifyYouErrorType? ErrorType { get; set; }
    }
}
