/*
 * Carries reason text, the requested remote data scopes, an optional expiry timestamp and an error
 * message.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace GarviRex.Common.Features.VerifyYouRemote {
    public class VerifyYouRemoteContract {

        public string ReasonText { get; set; }
        public VerifyYouRemoteDataScopes DataScopes { get; set; }
        public DateTimeOffset? ExpirationTimestamp { get; set; }
        public string ErrorMessage { get; set; }
    }
}
