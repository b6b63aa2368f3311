/*
 * Runs a BLE GATT peripheral. It opens a GATT server with one primary service built from a
 * GattServerConfiguration, advertises that service's UUID, tracks a single connected central and
 * pushes values to it as notifications. Each public async operation first waits in line on the
 * shared BlockingTaskQueue, then does its Android work in a runnable on the supplied executor, and
 * reports back through a TaskCompletionSource that the caller awaits. The start is settled by
 * AndroidBleAdvertiseCallback, and AndroidBleServerCallback feeds connection, MTU, write and
 * notification-sent events back through the internal methods. WriteWithNotifyAsync waits for the
 * start, and CloseServerAsync resets all native objects and caches.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Common.Iso18013.Bluetooth;
using Java.Util;
using GarviRex.Droid.Configuration;
using GarviRex.Common.Unified.Helpers;
using Serilog;
using Xamarin.Essentials;
using Context = Android.Content.Context;

namespace GarviRex.Droid.Features.Bluetooth
{
    public class AndroidBleServer : IBleServer
    {
        private readonly MainActivity applicationContext;
        private readonly BluetoothManager bluetoothManager;
        private readonly Java.Util.Concurrent.IExecutor executor;
        private readonly BlockingTaskQueue blockingTaskQueue;
        /// <summary>
        /// Set by the start runnable and cleared by close. WriteWithNotifyAsync uses it as its
        /// running check.
        /// </summary>
        private GattServerConfiguration serverConfiguration;
        private AndroidBleServerCallback serverCallback;
        private AndroidBleAdvertiseCallback advertiseCallback;
        private BluetoothGattServer nativeGattServer;
        private BluetoothGattService nativeGattService;
        private BluetoothLeAdvertiser nativeAdvertiser;
        /// <summary>
        /// Native characteristic for each configured GUID, used to find the target of a notify. An
        /// unknown GUID there throws inside the runnable, and that exception faults the write task.
        /// </summary>
        private readonly Dictionary<Guid, BluetoothGattCharacteristic> namedCharacteristics = new Dictionary<Guid, BluetoothGattCharacteristic>();
        /// <summary>
        /// Write handler for each configured GUID, called by OnCharacteristicWritten when the
        /// central writes.
        /// </summary>
        private readonly Dictionary<Guid, Action<ReceivedDataEvent>> characteristicCallbacks = new Dictionary<Guid, Action<ReceivedDataEvent>>();
        /// <summary>
        /// The one tracked central. A new connection replaces it, and any disconnect clears it,
        /// whichever device it came from.
        /// </summary>
        internal ConnectedBluetoothDevice device;
        /// <summary>
        /// Completed by the advertise callback, faulted by the start runnable's catch, and
        /// cancelled by close.
        /// </summary>
        private TaskCompletionSource<bool> startServerTaskCompletionSource;

        public AndroidBleServer(MainActivity applicationContext, BluetoothManager bluetoothManager, Java.Util.Concurrent.IExecutor executor, BlockingTaskQueue blockingTaskQueue)
        {
            this.applicationContext = applicationContext;
            this.bluetoothManager = bluetoothManager;
            this.executor = executor;
            this.blockingTaskQueue = blockingTaskQueue;
        }

        public async Task StartServerAsync(GattServerConfiguration config)
        {
            using var task = await this.blockingTaskQueue.WaitInLineAsync("StartServerAsync", "");

            Log.Debug("AndroidBleServer - StartServerAsync");
            // A new completion source is created for each start. The runnable, the advertise
            // callback and close all settle this same object.
            this.startServerTaskCompletionSource = new TaskCompletionSource<bool>();

            this.executor.Execute(
                new Java.Lang.Runnable(() =>
                {
                    try
                    {
                        this.serverConfiguration = config;

                        this.serverCallback = new AndroidBleServerCallback(this);
                        // The Java UUID is built from the Guid's text form, so both platforms name
                        // the same service.
                        var ourServiceUuid = global::Java.Util.UUID.FromString(config.PrimaryService.ToString());
                        // A null server is reported as a PermissionException, which the catch
                        // below turns into a faulted start task.
                        this.nativeGattServer = this.bluetoothManager.OpenGattServer(this.applicationContext, this.serverCallback) ?? throw new PermissionException("OpenGattServer returned null");

                        this.nativeGattService = new BluetoothGattService(ourServiceUuid, GattServiceType.Primary);
                        // Each characteristic is cached, gets its write handler registered, is
                        // attached to the service and receives its initial value. If an initial
                        // value can't be set, the whole start fails.
                        foreach (var configChar in config.ServiceCharacteristics)
                        {
                            var serviceCharacteristic = ConvertCharacteristics(configChar);

                            // cache this
                            this.namedCharacteristics[configChar.CharacteristicGuid] = serviceCharacteristic;

                            this.characteristicCallbacks[configChar.CharacteristicGuid] = configChar.OnCharacteristicWritten;

                            this.nativeGattService.AddCharacteristic(serviceCharacteristic);

                            // set initial value
                            if (configChar.InitialValue != null)
                            {
                                if (!serviceCharacteristic.SetValue(configChar.InitialValue))
                                {
                                    throw new Exception("Failed to set initial value of characteristic " + configChar.CharacteristicGuid);
                                }
                            }
                        }

                        // The service is registered once all its characteristics are attached.
                        this.nativeGattServer.AddService(this.nativeGattService);

                        // start advertising
                        var setBuilder = new AdvertiseSettings.Builder();
                        // Balanced mode, medium power, no timeout and connectable, so a central
                        // can connect for as long as advertising runs.
                        setBuilder = setBuilder
                          .SetAdvertiseMode(AdvertiseMode.Balanced)
                          .SetTxPowerLevel(AdvertiseTx.PowerMedium)
                          .SetTimeout(0)                                    // disables timeout
                          .SetConnectable(true);

                        // Only the service UUID is advertised, without TX power, so scanners can
                        // filter on that service.
                        var advertiseData = new AdvertiseData.Builder()
                          .SetIncludeTxPowerLevel(false)
                          .AddServiceUuid(new ParcelUuid(ourServiceUuid))
                          ;

                        this.nativeAdvertiser = this.bluetoothManager.Adapter?.BluetoothLeAdvertiser ?? throw new Exception("could not get advertiser");

                        // The callback receives the start task, so the start completes only when
                        // advertising actually begins or fails.
                        this.advertiseCallback = new AndroidBleAdvertiseCallback(this.startServerTaskCompletionSource);

                        this.nativeAdvertiser.StartAdvertising(
                          setBuilder.Build(),
                          advertiseData.Build(),
                          this.advertiseCallback
                        );
                    }
                    catch (Exception ex)
                    {
                        this.startServerTaskCompletionSource.SetException(ex);
                    }
                })
            );

            await Task.Delay(100);

            try
            {
                // A false result closes the server and returns normally. A fault or cancellation
                // closes it and rethrows.
                if (!await this.startServerTaskCompletionSource.Task)
                {
                    // The queue slot is released before closing because CloseServerAsync waits in
                    // line on the same queue.
                    task.Dispose();
                    await this.CloseServerAsync();
                    return;
                }
            }
            catch
            {
                task.Dispose();
                await this.CloseServerAsync();
                throw;
            }
        }

        public async Task StopAdvertisingAsync()
        {
            using var task = await this.blockingTaskQueue.WaitInLineAsync("StopAdvertisingAsync", "");

            Log.Debug("AndroidBleServer - StopAdvertisingAsync");

            var tcs = new TaskCompletionSource<bool>();

            this.executor.Execute(new Java.Lang.Runnable(() =>
            {
                try
                {
                    // A null callback means advertising was already stopped or never started, so
                    // this succeeds without touching the advertiser.
                    if (this.advertiseCallback == null)
                    {
                        // already closed
                        tcs.SetResult(true);
                        return;
                    }
                    // The callback object that was passed to StartAdvertising identifies which
                    // advertisement to stop.
                    this.nativeAdvertiser.StopAdvertising(this.advertiseCallback);
                    this.advertiseCallback = null;

                    this.nativeAdvertiser?.Dispose();
                    this.nativeAdvertiser = null;

                    tcs.SetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            }));

            await tcs.Task;
        }

        public async Task CloseServerAsync()
        {
            using var task = await this.blockingTaskQueue.WaitInLineAsync("CloseServerAsync", "");

            Log.Debug("AndroidBleServer - CloseServerAsync");

            var tcs = new TaskCompletionSource<bool>();

            this.executor.Execute(new Java.Lang.Runnable(() =>
            {
                try
                {
                    // Every native object is null-checked, so each step is skipped after a partial
                    // start, after StopAdvertisingAsync, or on a second close.
                    this.nativeAdvertiser?.StopAdvertising(this.advertiseCallback);

                    this.nativeGattServer?.Close();

                    this.nativeAdvertiser?.Dispose();

                    this.nativeGattService?.Dispose();

                    this.serverCallback?.Dispose();

                    this.nativeGattServer?.Dispose();

                    this.characteristicCallbacks.Clear();

                    this.namedCharacteristics.Clear();

                    this.device = null;
                    this.nativeAdvertiser = null;
                    this.nativeGattService = null;
                    this.nativeGattServer = null;
                    this.advertiseCallback = null;
                    this.serverCallback = null;
                    this.serverConfiguration = null;
                    // Cancelling releases anyone still awaiting the start task. TrySetCanceled
                    // leaves an already finished task unchanged, and a later advertise callback
                    // then has no effect.
                    this.startServerTaskCompletionSource?.TrySetCanceled();
                    this.startServerTaskCompletionSource = null;

                    tcs.SetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            }));

            await tcs.Task;

            await Task.Delay(100);
        }

        public async Task<bool> WriteWithNotifyAsync(Guid characteristic, byte[] bytes)
        {
            using var task = await this.blockingTaskQueue.WaitInLineAsync("WriteWithNotifyAsync", "");

            Log.Debug("AndroidBleServer - WriteWithNotifyAsync: " + characteristic);
            // Throws when no configuration is set, that is, before a start runnable has run or
            // after close.
            if (this.serverConfiguration == null)
            {
                throw new Exception("not running");
            }

            // wait for start
            await this.startServerTaskCompletionSource.Task;

            var tcs = new TaskCompletionSource<bool>();

            this.executor.Execute(
                new Java.Lang.Runnable(() =>
                {
                    try
                    {
                        // With no connected central nothing is sent, and the result is false.
                        if (this.device == null)
                        {
                            // no device connected
                            tcs.SetResult(false);
                            return;
                        }

                        // The task is installed before notifying so that OnNotificationSent can
                        // complete it with whether the send succeeded.
                        this.serverCallback.NoticeSentCallback = tcs;

                        var nativeChar = this.namedCharacteristics[characteristic];
                        if (!nativeChar.SetValue(bytes))
                        {
                            tcs.SetResult(false);
                            return;
                        }

                        // confirm is false, so this sends a notification rather than an
                        // indication. If the call itself fails, the result is false without
                        // waiting for the sent callback.
                        if (!this.nativeGattServer.NotifyCharacteristicChanged(this.device.BluetoothDevice, nativeChar, false))
                        {
                            tcs.SetResult(false);
                        }
                    }
                    catch (Exception ex)
                    {
                        // SetException throws if the task is already completed, so that second
                        // error is only logged.
                        try
                        {
                            tcs.SetException(ex);
                        }
                        catch (Exception ex2)
                        {
                            Log.Error(ex2, nameof(TaskCompletionSource<bool>.SetException));
                        }
                    }
                })
            );

            return await tcs.Task;
        }

        /// <summary>
        /// Falls back to 23, the default ATT MTU, when no central is connected.
        /// </summary>
        public int Mtu => this.device?.Mtu ?? 23;

        /// <summary>
        /// A null value is sent as an empty array. Errors are logged rather than thrown, so they
        /// don't escape into the GATT callbacks that call this method.
        /// </summary>
        internal void SendResponse(BluetoothDevice device, int requestId, GattStatus status, int offset, byte[] value)
        {
            try
            {
                this.nativeGattServer.SendResponse(device, requestId, status, offset, value ?? Array.Empty<byte>());
            }
            catch (Exception ex)
            {
                Log.Error(ex, nameof(SendResponse));
            }
        }

        /// <summary>
        /// Properties come straight from the configuration, and permissions come from
        /// GetPermission. A notify characteristic gets a readable and writable 0x2902 descriptor
        /// whose value starts as two zero bytes (notifications off in that standard descriptor), so
        /// a central can subscribe by writing it.
        /// </summary>
        private static BluetoothGattCharacteristic ConvertCharacteristics(ServiceCharacteristic configServiceCharacteristic)
        {
            var cUuid = global::Java.Util.UUID.FromString(configServiceCharacteristic.CharacteristicGuid.ToString());
            var properties = configServiceCharacteristic.CharacteristicProperties;
            var permissions = GetPermission(configServiceCharacteristic);

            var nativeCharacteristic = new BluetoothGattCharacteristic(cUuid, properties, permissions);

            if ((configServiceCharacteristic.CharacteristicProperties & GattProperty.Notify) == GattProperty.Notify)
            {
                // enable notifications
                var clientConfigDescriptor = new BluetoothGattDescriptor(
                  global::Java.Util.UUID.FromString("00002902-0000-1000-8000-00805f9b34fb"),
                  GattDescriptorPermission.Write | GattDescriptorPermission.Read);

                clientConfigDescriptor.SetValue(new byte[2]);

                nativeCharacteristic.AddDescriptor(clientConfigDescriptor);
            }

            return nativeCharacteristic;
        }

        /// <summary>
        /// Read maps to read permission and WriteNoResponse maps to write permission; other
        /// properties add nothing. For example, Read | Notify gives Read only, and plain Write
        /// gives no permission.
        /// </summary>
        private static GattPermission GetPermission(ServiceCharacteristic configServiceCharacteristic)
        {
            GattPermission permissions = 0;
            if ((GattProperty.Read & configServiceCharacteristic.CharacteristicProperties) == GattProperty.Read)
            {
                permissions |= GattPermission.Read;
            }

            if ((GattProperty.WriteNoResponse & configServiceCharacteristic.CharacteristicProperties) == GattProperty.WriteNoResponse)
            {
                permissions |= GattPermission.Write;
            }

            return permissions;
        }

        /// <summary>
        /// Passes a central's write to the handler registered for that GUID. An unknown GUID or a
        /// handler that throws is swallowed, so the server callback carries on.
        /// </summary>
        internal void OnCharacteristicWritten(Guid name, byte[] value)
        {
            try
            {
                this.characteristicCallbacks[name](new ReceivedDataEvent()
                {
                    CharacteristicGuid = name,
                    DataBytes = value
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces any tracked device and starts at MTU 23 until SetMtuChange reports a new size.
        /// </summary>
        internal void AddConnectedDevice(BluetoothDevice newDevice)
        {
            this.device = new ConnectedBluetoothDevice()
            {
                BluetoothDevice = newDevice,
                Mtu = 23
            };
        }

        /// <summary>
        /// Disposes and forgets the tracked device, whichever device was reported.
        /// </summary>
        internal void RemoveConnectedDevice(BluetoothDevice _)
        {
            if (this.device != null)
            {
                (this.device.BluetoothDevice)?.Dispose();
                this.device.BluetoothDevice = null;
                this.device = null;
            }
        }

        /// <summary>
        /// Updates the MTU only for the tracked device, matched by address. A change for another
        /// address, or one that arrives with nothing connected, is ignored.
        /// </summary>
        public void SetMtuChange(BluetoothDevice targetDevice, int mtu)
        {
            if (targetDevice == null)
            {
                return;
            }

            var trackedDevice = this.device;
            if (trackedDevice == null || targetDevice.Address != trackedDevice.BluetoothDevice?.Address)
            {
                return;
            }

            trackedDevice.Mtu = mtu;
        }

        /// <summary>
        /// Holds the handle and negotiated MTU of the tracked central. The Mtu property reads the
        /// MTU from here.
        /// </summary>
        internal class ConnectedBluetoothDevice
        {
            public BluetoothDevice BluetoothDevice { get; set; }

            public int Mtu { get; set; }
        }
    }
}
