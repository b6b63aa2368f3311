/*
 * Factory that creates either a BLE server handle or a BLE client handle.
 */
namespace Common.Iso18013.Bluetooth
{
    public interface IBleTransportProvider
    {
        IBleServer CreateServerHandle();
        IBleClient CreateClientHandle();
    }
}
