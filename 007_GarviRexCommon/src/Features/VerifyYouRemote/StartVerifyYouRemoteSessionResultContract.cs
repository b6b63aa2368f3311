/*
 * Carries a session code string and its expiry time as a DateTimeOffset.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace GarviRex.Common.Features.VerifyYouRemote {
    public class StartVerifyYouRemoteSessionResultContract {

        public string Code { get; set; }
        public DateTimeOffset ExpirationUtc { get; set; }
    }
}
