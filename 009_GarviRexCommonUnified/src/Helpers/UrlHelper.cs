using System;

namespace GarviRex.Common.Unified.Helpers
{
    /// <summary>
    /// Class to generate appropriate url paths.
    /// </summary>
    public class UrlHelper
    {
        /// <summary>
        /// Removes the origin from the base Url to output the path, f.ex. /path/to/here.
        /// </summary>
        /// <param name="baseUrl">The base url, including its path.</param>
        /// <param name="route">F.ex. "Route/To/Na".</param>
        /// <returns>Returns a url path.</returns>
        public static string GetPath(string baseUrl, string route)
        {
            if (!baseUrl.EndsWith("/"))
            {
                baseUrl += "/";
            }

            // A route that starts with "/" replaces the base path entirely. AbsolutePath keeps
            // percent-escaping.
            return new Uri(new Uri(baseUrl), route).AbsolutePath;
        }
    }
}
