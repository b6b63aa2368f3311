/*
 * A challenge reply: a Base64 COSE key to use, Base64 bytes to sign, and a ChallengeId naming the
 * challenge.
 */
using System;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public class CredentialDeviceKeyChallengeResponseDto : ICredentialDeviceKeyChallenge
    {
        public string KeyToUseCoseBase64 { get; set; }

        public string ValueToSignBase64 { get; set; }

        public Guid ChallengeId { get; set; }
    }
}
