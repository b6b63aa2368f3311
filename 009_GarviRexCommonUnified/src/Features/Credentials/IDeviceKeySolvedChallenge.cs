/*
 * Answers a challenge by its id with a Base64 key verification value.
 */
using System;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public interface IDeviceKeySolvedChallenge
    {
        Guid ChallengeId { get; set; }
        string KeyVerificationBase64 { get; set; }
    }
}
