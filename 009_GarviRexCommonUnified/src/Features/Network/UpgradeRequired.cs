/*
 * Names what needs upgrading: the API key or the mobile client.
 */
namespace GarviRex.Common.Unified.Features.Network
{
    public enum UpgradeRequired
    {
        ApiKey,
        Mobile
    }
}
