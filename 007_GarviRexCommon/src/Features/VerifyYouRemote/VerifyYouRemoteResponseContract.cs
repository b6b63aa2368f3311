/*
 * Carries an approval flag and values from the device keyed by data scope; the dictionary starts
 * empty rather than null.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Features.VerifyYouRemote {
    public class VerifyYouRemoteResponseContract {

        public bool Approve {get;set;}
        public Dictionary<VerifyYouRemoteDataScopes, string> DataAttributesFromDevice { get; set; } = new Dictionary<VerifyYouRemoteDataScopes, string>();
    }
}
