/*
 * Outcomes of an activation code step; Error is -1 and CodeNotNeeded is zero.
 */
namespace GarviRex.Common.Features.Authentication
{
    public enum ActivationCodeStatus
    {
        Error = -1,
        CodeNotNeeded = 0,
        NewCodeNeeded = 1,
        CodeSent = 2,
        TemporarilyBanned = 3,
        SubmittedCodeInvalid = 4,
        SubmittedCodeValid = 5,
    }
}
