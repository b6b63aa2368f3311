/*
 * Result of link parsing: a page key plus the link's query parameters.
 */
using System.Collections.Generic;

namespace GarviRex.Forms.AppLinks
{
    public class DynamicLink
    {
        public string PageKey { get; set; }

        public Dictionary<string, string> Parameters { get; set; }
    }
}
