/*
 * Flags passed with API calls that choose whether to use the cache only, show errors, and show or
 * hide a loading indicator, with named presets.
 */
namespace GarviRex.Forms.Credentials.Network
{
    public class RequestConfig
    {
        /// <summary>
        /// NoLoading and HideErrorMessages are single shared instances, while the properties below
        /// build a new object on each access.
        /// </summary>
        public static RequestConfig NoLoading = new RequestConfig { ShowErrors = true };

        /// <summary>
        /// ShowErrors stays false here, so errors are not shown.
        /// </summary>
        public static RequestConfig HideErrorMessages = new RequestConfig { ShowLoading = true, HideLoading = true };

        public bool CacheOnly { get; set; }

        public bool ShowErrors { get; set; }

        public bool ShowLoading { get; set; }

        public bool HideLoading { get; set; }

        public string LoadingMessage { get; set; } = "Loading";

        public static RequestConfig Default =>
            new RequestConfig
            {
                ShowErrors = true,
                ShowLoading = true,
                HideLoading = true
            };

        public static RequestConfig KeepLoading =>
            new RequestConfig
            {
                ShowLoading = true
            };

        /// <summary>
        /// Every flag is off: no cache-only, no errors and no loading.
        /// </summary>
        public static RequestConfig Background => new RequestConfig();

        public static RequestConfig Cached => new RequestConfig
        {
            CacheOnly = true
        };

        public static RequestConfig CachedWithLoading => new RequestConfig
        {
            CacheOnly = true,
            ShowLoading = true,
            HideLoading = true
        };
    }
}
