/*
 * States of an activation code check. Error is pinned to -1, so CodeNotNeeded is 0 and the rest
 * count up.
 */
namespace GarviRex.Common.Unified.Features.Authentication
{
    public enum ActivationCodeStatus
    {
        Error = -1,
        CodeNotNeeded,
        NewCodeNeeded,
        CodeSent,
        TemporarilyBanned,
        SubmittedCodeInvalid,
        SubmittedCodeValid,
    }
}
