using System;

namespace GarviRex.Common.Unified.Features.VerifyYouRemote
{
    /// <summary>
    /// The session code stays usable until ExpirationUtc.
    /// </summary>
    public class StartVerifyYouRemoteSessionResultContract
    {
        public string Code { get; set; }
        public DateTimeOffset ExpirationUtc { get; set; }

        /// <summary>
        /// Will be relevant only to Debug Session.
        /// </summary>
        public int? SessionId { get; set; }
    }
}
