/*
 * Holds the fields read back from a decoded message: device secret id, granted data scopes,
 * generation time and error details.
 */
using System;

namespace GarviRex.Common.Unified.Features.VerifyYou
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
