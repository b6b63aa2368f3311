/*
 * Whether a remote session came from a code or a link; Code is 0.
 */
namespace GarviRex.Common.Unified.Features.VerifyYouRemote
{
    public enum VerifyYouRemoteSessionSource
    {
        Code = 0,
        Link = 1
    }
}
