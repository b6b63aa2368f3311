/*
 * Whether a remote session came from a code or from a link.
 */
namespace GarviRex.Common.Features.VerifyYouRemote
{
    public enum VerifyYouRemoteSessionSource
    {
        Code,
        Link
    }
}
