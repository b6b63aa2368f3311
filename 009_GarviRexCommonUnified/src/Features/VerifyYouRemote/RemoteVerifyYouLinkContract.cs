/*
 * Carries the single token string for a remote verification link.
 */
namespace GarviRex.Common.Unified.Features.VerifyYouRemote
{
    public class RemoteVerifyYouLinkContract
    {
        public string Token { get; set; }
    }
}
