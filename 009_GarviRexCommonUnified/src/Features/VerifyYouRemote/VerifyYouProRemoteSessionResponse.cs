/*
 * One remote session entry: its id, the requesting user's email, whether it was approved, and
 * returned data attributes keyed by string.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.VerifyYouRemote
{
    /// <summary>
    ///  Object to decode the list.
    /// </summary>
    public class VerifyYouProRemoteSessionResponse
    {
        public int Id { get; set; }

        public string RequestingUserEmail { get; set; }

        public bool Approved { get; set; }

        public Dictionary<string, string> DataAttributes { get; set; }
    }
}
