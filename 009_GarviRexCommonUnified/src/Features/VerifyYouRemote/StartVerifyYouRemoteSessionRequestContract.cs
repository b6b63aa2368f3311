using GarviRex.Common.Unified.Helpers;
using Newtonsoft.Json;

namespace GarviRex.Common.Unified.Features.VerifyYouRemote
{
    public class StartVerifyYouRemoteSessionRequestContract
    {
        public string ByUser { get; set; }
        public string CallbackUrl { get; set; }

        /// <summary>
        /// The converter lets DebugSession be read from JSON given as a string rather than as a
        /// boolean.
        /// </summary>
        [JsonConverter(typeof(StringToNullableBoolConverter))]
        public bool? DebugSession { get; set; }

        /// <summary>
        /// will be returned upon completion. It can be a complex object
        /// </summary>
        public object CallbackData { get; set; }
    }
}
