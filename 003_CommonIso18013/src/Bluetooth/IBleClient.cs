using System;
using System.Threading.Tasks;

namespace Common.Iso18013.Bluetooth
{
    /// <summary>
    /// Client (reader-facing central) side of the BLE link, driven by connect, read and write
    /// calls.
    /// </summary>
    public interface IBleClient
    {
        /// <summary>
        /// OnValidateConnection is awaited before OnConnect; its bool result decides whether the
        /// connection proceeds.
        /// </summary>
        Task ConnectToServiceAsync(
            GattClientConfiguration clientConfiguration,
            Func<Task<bool>> OnValidateConnection,
            Func<Task> OnConnect
        );
        Task DisconnectFromServiceAsync();
        Task StopScanningAsync();
        Task<byte[]> ReadCharacteristicAsync(Guid characteristic);
        Task WriteWithoutResponseAsync(Guid characteristic, byte[] bytes);
        int Mtu { get; }
    }
}
