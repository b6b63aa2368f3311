/*
 * Carries the same user, license, allowed-flag and renderer data as the license request. It adds
 * the API key id, a challenge id and a Base64 key verification value for
 * IDeviceKeySolvedChallenge.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Licenses;

namespace GarviRex.Common.Unified.Features.Mdl
{
    public class MdlRequestContract : IDeviceKeySolvedChallenge
    {
        public int UserId { get; set; }
        public int LicenseId { get; set; }
        public int UserApiKeyId { get; set; }
        public bool IsMdlAllowed { get; set; }
        public LicenseRendererContract LicenseRendererContract { get; set; }
        public Guid ChallengeId { get; set; }
        public string KeyVerificationBase64 { get; set; }
    }
}
