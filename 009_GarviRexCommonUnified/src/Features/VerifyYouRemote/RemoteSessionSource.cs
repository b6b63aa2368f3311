/*
 * Where a remote session started, with fixed values 0 through 3.
 */
namespace GarviRex.Common.Unified.Features.VerifyYouRemote
{
    public enum RemoteSessionSource 
    {
        ApiRequest = 0,
        VerifyYouPro = 1,
        PublicPortal = 2,
        DebugAction = 3
    }
}
