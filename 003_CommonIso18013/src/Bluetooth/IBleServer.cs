/*
 * Server side of a BLE link: it starts from a configuration and sends bytes to a characteristic by
 * notification.
 */
using System;
using System.Threading.Tasks;

namespace Common.Iso18013.Bluetooth
{
    public interface IBleServer
    {
        Task StartServerAsync(GattServerConfiguration serverConfiguration);
        Task StopAdvertisingAsync();
        Task CloseServerAsync();

        Task<bool> WriteWithNotifyAsync(Guid characteristic, byte[] bytes);
        int Mtu { get; }
    }
}
