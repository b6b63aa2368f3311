/*
 * Forwards Android GATT server events to its AndroidBleServer. Connection changes add or drop the
 * tracked device, MTU changes update it, and characteristic writes reach the configured handlers.
 * Read requests and descriptor writes are answered right away with Success. WriteWithNotifyAsync
 * installs NoticeSentCallback, and this class completes it once the notification has gone out.
 */
using System;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Runtime;
using Serilog;

namespace GarviRex.Droid.Features.Bluetooth
{
    public class AndroidBleServerCallback : BluetoothGattServerCallback
    {
        private readonly AndroidBleServer androidBleServer;
        /// <summary>
        /// Set by WriteWithNotifyAsync before each notify, then taken and cleared in
        /// OnNotificationSent.
        /// </summary>
        public TaskCompletionSource<bool> NoticeSentCallback { get; set; }

        public AndroidBleServerCallback(AndroidBleServer androidBleServer)
        {
            this.androidBleServer = androidBleServer;
        }

        public override void OnConnectionStateChange(BluetoothDevice device, [GeneratedEnum] ProfileState status, [GeneratedEnum] ProfileState newState)
        {
            Log.Debug("AndroidBleServerCallback - OnConnectionStateChange: " + newState);
            base.OnConnectionStateChange(device, status, newState);
            // Only Connected adds a device; every other state drops the tracked one.
            if (newState == ProfileState.Connected)
            {
                this.androidBleServer.AddConnectedDevice(device);
            }
            else
            {
                this.androidBleServer.RemoveConnectedDevice(device);
            }
        }

        public override void OnMtuChanged(BluetoothDevice device, int mtu)
        {
            Log.Debug("AndroidBleServerCallback - OnMtuChanged: " + mtu);
            base.OnMtuChanged(device, mtu);
            this.androidBleServer.SetMtuChange(device, mtu);
        }

        public override void OnCharacteristicWriteRequest(
          BluetoothDevice device,
          int requestId,
          BluetoothGattCharacteristic characteristic,
          bool preparedWrite,
          bool responseNeeded,
          int offset,
          byte[] value
        )
        {
            Log.Debug("AndroidBleServerCallback - OnCharacteristicWriteRequest: " + characteristic.Uuid);
            base.OnCharacteristicWriteRequest(device, requestId, characteristic, preparedWrite, responseNeeded, offset, value);
            var guid = characteristic.Uuid;
            if (guid == null)
            {
                return;
            }

            // The value goes to the server's handler for this UUID just as received.
            var c = new Guid(guid.ToString());
            this.androidBleServer.OnCharacteristicWritten(c, value);
        }

        public override void OnDescriptorWriteRequest(BluetoothDevice device, int requestId, BluetoothGattDescriptor descriptor, bool preparedWrite, bool responseNeeded, int offset, byte[] value)
        {
            Log.Debug("AndroidBleServerCallback - OnDescriptorWriteRequest: " + descriptor.Uuid);
            base.OnDescriptorWriteRequest(device, requestId, descriptor, preparedWrite, responseNeeded, offset, value);
            // Descriptor writes, such as a central subscribing through 0x2902, are acknowledged by
            // echoing the written value at its offset.
            this.androidBleServer.SendResponse(device, requestId, GattStatus.Success, offset, value);
        }

        public override void OnDescriptorReadRequest(BluetoothDevice device, int requestId, int offset, BluetoothGattDescriptor descriptor)
        {
            Log.Debug("AndroidBleServerCallback - OnDescriptorReadRequest: " + descriptor.Uuid);
            base.OnDescriptorReadRequest(device, requestId, offset, descriptor);
            // Reads are answered with the whole current value at offset 0.
            this.androidBleServer.SendResponse(device, requestId, GattStatus.Success, 0, descriptor.GetValue());
        }

        public override void OnCharacteristicReadRequest(BluetoothDevice device, int requestId, int offset, BluetoothGattCharacteristic characteristic)
        {
            Log.Debug("AndroidBleServerCallback - OnCharacteristicReadRequest: " + characteristic.Uuid);
            base.OnCharacteristicReadRequest(device, requestId, offset, characteristic);
            this.androidBleServer.SendResponse(device, requestId, GattStatus.Success, 0, characteristic.GetValue());
        }

        public override void OnNotificationSent(BluetoothDevice device, [GeneratedEnum] GattStatus status)
        {
            Log.Debug("AndroidBleServerCallback - OnNotificationSent: " + status);
            base.OnNotificationSent(device, status);
            var c = this.NoticeSentCallback;
            this.NoticeSentCallback = null;
            // Completes with true only for Success. The property is cleared first, so the next
            // notify must install a new task.
            c.TrySetResult(status == GattStatus.Success);
        }
    }
}
