/*
 * Names what requires an upgrade: ApiKey or Mobile, numbered zero and one.
 */
namespace GarviRex.Common.Network
{
    public enum UpgradeRequired
    {
        ApiKey,
        Mobile
    }
}
