namespace GarviRex.Common.Features.VerifyYouRemote {
    /// <summary>
    /// Request that opens a remote verification session; every field is optional.
    /// </summary>
    public class StartVerifyYouRemoteSessionRequestContract {

        /// <summary>
        /// (optional) A freeform text string the looks like an email address (most UIs will try to link emails, so feel free to put links in here)
        /// </summary>
        public string ByUser { get; set; }
        /// <summary>
        /// (optional) a url that will be called when the VerifyYou phone app is finished
        /// </summary>
        public string CallbackUrl { get; set; }
        /// <summary>
        /// (optional) flag to mark a session as being part of UAT / debug
        /// </summary>
        public bool? DebugSession { get; set; }
        /// <summary>
        /// (optional) extra data that the caller wants passed through to the result
        /// </summary>
        public object CallbackData { get; set; }
    }
}
