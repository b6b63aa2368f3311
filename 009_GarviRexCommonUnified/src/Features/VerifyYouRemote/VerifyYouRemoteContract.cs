/*
 * A remote verification request: reason text, requested scopes, an optional expiration and an
 * error message slot.
 */
using System;

namespace GarviRex.Common.Unified.Features.VerifyYouRemote
{
    public class VerifyYouRemoteContract
    {
        public string ReasonText { get; set; }

        public VerifyYouRemoteDataScopes DataScopes { get; set; }

        public DateTimeOffset? ExpirationTimestamp { get; set; }

        public string ErrorMessage { get; set; }
    }
}
