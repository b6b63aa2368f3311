/*
 * Holds a challenge id with Base64 data: a COSE-encoded key to use and a value to sign.
 */
using System;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public interface ICredentialDeviceKeyChallenge
    {
        string KeyToUseCoseBase64 { get; set; }
        string ValueToSignBase64 { get; set; }
        Guid ChallengeId { get; set; }
    }
}
