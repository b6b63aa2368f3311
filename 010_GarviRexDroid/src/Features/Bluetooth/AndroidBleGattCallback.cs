/*
 * Routes Android GATT client events to the AndroidBleClient that owns this callback, and turns the
 * results of single reads, writes and descriptor writes into completed tasks. On service discovery
 * it matches each discovered characteristic to the client's last configuration by UUID, caches
 * each match in the client's characteristic map, and prepares notifications where both the peer
 * and the configuration allow notify. The prepared descriptors go to the client's
 * OnServicesDiscovered. Each task property is set by the caller before an operation and is taken
 * and cleared here when the result arrives, so each holds one pending operation at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Runtime;
using Common.Iso18013.Bluetooth;
using Serilog;

namespace GarviRex.Droid.Features.Bluetooth
{
    internal class AndroidBleGattCallback : BluetoothGattCallback
    {
        private readonly AndroidBleClient androidBleClient;

        public AndroidBleGattCallback(AndroidBleClient androidBleClient)
        {
            this.androidBleClient = androidBleClient;
        }

        /// <summary>
        /// Set before a characteristic write. OnCharacteristicWrite takes it, clears it and
        /// completes it with true on Success or false on any other status, never with an exception.
        /// </summary>
        public TaskCompletionSource<bool> CharacteristicWrittenCallback { get; set; }

        /// <summary>
        /// Set before a descriptor write and handled like CharacteristicWrittenCallback: true on
        /// Success, false otherwise.
        /// </summary>
        public TaskCompletionSource<bool> DescriptorWrittenCallback { get; set; }

        /// <summary>
        /// Set before a read. Unlike the write callbacks, a failed read faults this task with an
        /// exception that carries the status.
        /// </summary>
        public TaskCompletionSource<byte[]> CharacteristicReadCallback { get; set; }

        public override void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
        {
            Log.Debug("AndroidBleClient - AndroidBleGattCallback - OnCharacteristicChanged");
            base.OnCharacteristicChanged(gatt, characteristic);
            // A value pushed by the peer is forwarded to the client's OnCharacteristicWritten
            // under its UUID. A characteristic with no UUID is dropped.
            var guid = characteristic.Uuid?.ToString();
            var value = characteristic.GetValue();
            if (guid == null)
            {
                return;
            }

            // Java UUID text has the usual 8-4-4-4-12 hex form, which Guid.Parse accepts.
            var c = Guid.Parse(guid);
            androidBleClient.OnCharacteristicWritten(c, value);
        }

        public override void OnServicesDiscovered(BluetoothGatt gatt, [GeneratedEnum] GattStatus status)
        {
            Log.Debug("AndroidBleClient - AndroidBleGattCallback - OnServicesDiscovered");

            if (status == GattStatus.Success)
            {
                var subscribed = new List<BluetoothGattDescriptor>();

                // Null service or characteristic lists count as empty, so a peer that offers
                // nothing ends with an empty subscribed list rather than a failure.
                var services = gatt.Services?.ToList() ?? new List<BluetoothGattService>();

                foreach (var service in services)
                {
                    var characteristics = service.Characteristics?.ToList() ?? new List<BluetoothGattCharacteristic>();
                    foreach (var characteristic in characteristics)
                    {
                        // find config by char id
                        var config = androidBleClient.LastConfiguration.ServiceCharacteristics.FirstOrDefault(x =>
                          x.CharacteristicGuid.ToString().ToLower() == characteristic.Uuid?.ToString().ToLower()
                        );

                        // The lookup above compares lower-cased text so that case differences
                        // between Java and .NET UUID strings don't matter. Characteristics that
                        // are not in the configuration are skipped and not cached.
                        if (config == null)
                        {
                            continue;
                        }

                        // cache this
                        androidBleClient.NamedCharacteristics[config.CharacteristicGuid] = characteristic;

                        // Notifications are enabled only when the peer marks the characteristic
                        // notify and the configuration asks for notify. For example, a
                        // characteristic the peer marks notify but the configuration marks only
                        // write is cached but not subscribed.
                        var charProps = characteristic.Properties;
                        // support notify
                        if ((charProps & GattProperty.Notify) != 0 && (config.CharacteristicProperties & GattProperty.Notify) != 0)
                        {
                            // Turn on notifications:
                            if (!gatt.SetCharacteristicNotification(characteristic, true))
                            {
                                // Each failure path calls the base handler and then ConnectFailed
                                // and returns before the client's OnServicesDiscovered, so each
                                // discovery reports exactly one of the two outcomes.
                                base.OnServicesDiscovered(gatt, status);
                                androidBleClient.ConnectFailed();
                                return;
                            }

                            // 0x2902 is the standard Client Characteristic Configuration
                            // descriptor. A notifying characteristic without it can't be
                            // subscribed, so the connection fails.
                            var descriptor = characteristic.GetDescriptor(Java.Util.UUID.FromString("00002902-0000-1000-8000-00805f9b34fb"));
                            if (descriptor == null)
                            {
                                base.OnServicesDiscovered(gatt, status);
                                androidBleClient.ConnectFailed();
                                return;
                            }

                            // SetValue changes only the local copy of the descriptor. It is
                            // collected into subscribed and not written to the peer in this
                            // method.
                            if (!descriptor.SetValue(BluetoothGattDescriptor.EnableNotificationValue?.ToArray()))
                            {
                                base.OnServicesDiscovered(gatt, status);
                                androidBleClient.ConnectFailed();
                                return;
                            }

                            subscribed.Add(descriptor);
                        }
                    }
                }

                base.OnServicesDiscovered(gatt, status);
                androidBleClient.OnServicesDiscovered(subscribed);
                return;
            }

            // Discovery with any status other than Success fails the connection.
            base.OnServicesDiscovered(gatt, status);
            androidBleClient.ConnectFailed();
        }

        public override void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState)
        {
            Log.Debug("AndroidBleClient - AndroidBleGattCallback - OnConnectionStateChange");
            base.OnConnectionStateChange(gatt, status, newState);
            // Only the new profile state is passed on; the status is not.
            androidBleClient.OnConnectionStateChange(newState);
        }

        public override void OnPhyUpdate(BluetoothGatt gatt, [GeneratedEnum] ScanSettingsPhy txPhy, [GeneratedEnum] ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status)
        {
            Log.Debug("AndroidBleClient - AndroidBleGattCallback - OnPhyUpdate");
            base.OnPhyUpdate(gatt, txPhy, rxPhy, status);
            androidBleClient.OnPhyUpdate();
        }

        public override void OnMtuChanged(BluetoothGatt gatt, int mtu, [GeneratedEnum] GattStatus status)
        {
            Log.Debug("AndroidBleClient - AndroidBleGattCallback - OnMtuChanged");
            base.OnMtuChanged(gatt, mtu, status);
            // A size is reported only for a successful change above 23, the default ATT MTU. For
            // example, Success with 185 passes 185, while 23 or a failed status passes null.
            androidBleClient.OnMtuChanged(status == GattStatus.Success && mtu > 23 ? mtu : (int?)null);
        }

        public override void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
        {
            Log.Debug("AndroidBleClient - AndroidBleGattCallback - OnCharacteristicRead");

            base.OnCharacteristicRead(gatt, characteristic, status);
            // The pending task is taken and the property cleared before completing, so the next
            // read must install a new task. If no task is set, the result is discarded.
            var cb = CharacteristicReadCallback;
            CharacteristicReadCallback = null;
            if (status == GattStatus.Success)
            {
                cb?.TrySetResult(characteristic.GetValue());
            }
            else
            {
                cb?.TrySetException(new Exception("Failed to read characteristic " + status));
            }
        }

        public override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status)
        {
            Log.Debug("AndroidBleClient - AndroidBleGattCallback - OnCharacteristicWrite " + characteristic?.Uuid);
            base.OnCharacteristicWrite(gatt, characteristic, status);
            // Uses the same take-and-clear as reads, but a failure completes the task with false
            // instead of faulting it.
            var cb = CharacteristicWrittenCallback;
            CharacteristicWrittenCallback = null;
            if (status == GattStatus.Success)
            {
                cb?.TrySetResult(true);
            }
            else
            {
                cb?.TrySetResult(false);
            }
        }

        public override void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status)
        {
            Log.Debug("AndroidBleClient - AndroidBleGattCallback - OnDescriptorWrite " + descriptor?.Characteristic?.Uuid + "@" + descriptor?.Uuid);
            base.OnDescriptorWrite(gatt, descriptor, status);
            var cb = DescriptorWrittenCallback;
            DescriptorWrittenCallback = null;
            if (status == GattStatus.Success)
            {
                cb?.TrySetResult(true);
            }
            else
            {
                cb?.TrySetResult(false);
            }
        }
    }
}
