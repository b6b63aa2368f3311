/*
 * Asks for a device-key challenge, sending a Base64 COSE device key and a key-agreement flag along
 * with the common credential type and cache override.
 */
using GarviRex.Common.Unified.Features.Credentials.Network;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public class CredentialDeviceKeyChallengeRequestDto : ICredentialRequest, IDeviceKeyRequestChallenge
    {
        public CredentialType Type { get; set; }

        public bool? OverrideCache { get; set; }

        public string DeviceKeyBase64CoseKey { get; set; }

        public bool KeyAgreementAllowed { get; set; }
    }
}
