/*
 * A device reply: an approval flag plus attribute values keyed by data scope, starting as an empty
 * dictionary.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.VerifyYouRemote
{
    public class VerifyYouRemoteResponseContract
    {
        public Dictionary<VerifyYouRemoteDataScopes, string> DataAttributesFromDevice { get; set; } = new();
        public bool Approve { get; set; }
    }
}
