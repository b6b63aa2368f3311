/*
 * Connects to a BLE peripheral as a GATT client on Android. It scans for a configured primary
 * service and connects to the first matching device. It then drives the link through PHY, MTU,
 * service discovery, caller validation and descriptor writes before reporting success. Public
 * calls each take a turn from blockingTaskQueue and run their native Bluetooth work on executor,
 * passing TaskCompletionSource objects to the gatt callback for results that arrive later.
 * Connection stages are entered from callbacks and hand a held turn along through
 * currentConnectingTask. Failures in those stages end in ConnectFailed, which closes the link and
 * resumes scanning while scanning is still allowed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Common.Iso18013.Bluetooth;
using GarviRex.Common.Unified.Helpers;
using Serilog;
using Java.Util.Concurrent;
using System.Diagnostics.CodeAnalysis;
using Runnable = Java.Lang.Runnable;

namespace GarviRex.Droid.Features.Bluetooth
{
	/// <summary>
	/// The class is used in this order: ConnectToServiceAsync starts a scan, and scan results reach
	/// FoundDevice. The gatt callback then calls OnConnectionStateChange, OnPhyUpdate, OnMtuChanged
	/// and OnServicesDiscovered. Reads and writes need the GATT link those stages open.
	/// </summary>
	public class AndroidBleClient : IBleClient
    {
        private readonly Context applicationContext;
        private readonly BluetoothManager bluetoothManager;
        /// <summary>
        /// Most native scanner and GATT calls are posted here rather than run on the caller's
        /// thread. Their outcome comes back through a TaskCompletionSource awaited on the async
        /// side.
        /// </summary>
        private readonly IExecutor executor;
        /// <summary>
        /// Serializes public operations and connection stages: each turn is taken with
        /// WaitInLineAsync and held until the returned object is disposed.
        /// </summary>
        private readonly BlockingTaskQueue blockingTaskQueue;

        /// <summary>
        /// Set outside the executor as soon as a connect starts. Cleared by
        /// DisconnectFromServiceAsync.
        /// </summary>
        internal GattClientConfiguration? LastConfiguration;
        /// <summary>
        /// Set on the executor during connect. WriteWithoutResponseAsync refuses to run while it is
        /// null.
        /// </summary>
        private GattClientConfiguration? clientConfiguration;
        private  BluetoothLeScanner? scanner;
        private AndroidBleScannerCallback? scannerCallback;
        /// <summary>
        /// Kept so that ConnectFailed can restart the same filtered, low-latency scan without
        /// rebuilding it.
        /// </summary>
        private IList<ScanFilter>? lastScanFilters;
        private ScanSettings? lastScanSettings;
        private BluetoothGatt? nativeGattServer;
        private AndroidBleGattCallback? gattServerCallback;
        /// <summary>
        /// Null until OnMtuChanged runs. Mtu falls back to 23, the default BLE ATT MTU, while it is
        /// null.
        /// </summary>
        private int? currentMtu;
        private Func<Task<bool>> validateConnection;
        private Func<Task> connected;
        /// <summary>
        /// Holds the turn a connection stage keeps after its native request is issued. The next
        /// stage or a disconnect disposes it so the queue can move on.
        /// </summary>
        private IDisposable? currentConnectingTask;

        /// <summary>
        /// Cleared by StopScanningAsync and DisconnectFromServiceAsync so that a later
        /// ConnectFailed does not restart the scan.
        /// </summary>
        private bool isScanningAllowed;
        /// <summary>
        /// One-shot gate: FoundDevice consumes it, so only the first result after a (re)start opens
        /// a connection. ConnectFailed sets it again.
        /// </summary>
        private bool canTryConnect;

        /// <summary>
        /// Maps characteristic GUIDs to the handlers from the configuration.
        /// OnCharacteristicWritten uses it to route incoming values.
        /// </summary>
        private readonly Dictionary<Guid, Action<ReceivedDataEvent>> characteristicCallbacks = new();

        /// <summary>
        /// ReadCharacteristicAsync looks characteristics up here instead of querying the service.
        /// Only characteristics present in this map can be read.
        /// </summary>
        internal readonly Dictionary<Guid, BluetoothGattCharacteristic> NamedCharacteristics = new();

        public AndroidBleClient(Context applicationContext, BluetoothManager bluetoothManager, IExecutor executor, BlockingTaskQueue blockingTaskQueue)
        {
            this.applicationContext = applicationContext;
            this.bluetoothManager = bluetoothManager;
            this.executor = executor;
            this.blockingTaskQueue = blockingTaskQueue;
        }

        /// <summary>
        /// Completes once scanning has started, not once a device is connected. Success is reported
        /// later through onConnected, after onValidateConnection has returned true.
        /// </summary>
        public async Task ConnectToServiceAsync(GattClientConfiguration config, Func<Task<bool>> onValidateConnection, Func < Task> onConnected)
        {
            using (await blockingTaskQueue.WaitInLineAsync())
            {
                Log.Debug("AndroidBleClient - ConnectToServiceAsync");

                LastConfiguration = config;

                // this is required to be outside the executor because its blocking for a long time, so the executor can also
                // try to validate the same connection multiple times
                validateConnection = onValidateConnection;
                connected = onConnected;

                // Lets the awaiting caller see either a started scan or the exception thrown while
                // setting it up on the executor.
                var scanningStarted = new TaskCompletionSource<bool>();
                executor.Execute(new Runnable(() =>
                {
                    try
                    {
                        clientConfiguration = config;

                        // Init service characteristic callbacks
                        foreach (var serviceCharacteristic in clientConfiguration.ServiceCharacteristics)
                        {
                            // Indexer assignment, so a GUID listed twice keeps only the handler
                            // that appears last in ServiceCharacteristics.
                            characteristicCallbacks[serviceCharacteristic.CharacteristicGuid] = serviceCharacteristic.OnCharacteristicWritten;
                        }

                        // Setup scanner and register a scanner callback
                        scanner = this.bluetoothManager?.Adapter?.BluetoothLeScanner ?? throw new Exception("Unable to get scanner");

                        var settings = new ScanSettings.Builder()
                            .SetScanMode(Android.Bluetooth.LE.ScanMode.LowLatency)
                            .Build();

                        // Converts the .NET Guid to a Java UUID through its string form so the
                        // scan only reports devices advertising the primary service.
                        var serviceUuid = Java.Util.UUID.FromString(config.PrimaryService.ToString());
                        var serviceFilter = new ScanFilter.Builder()
                            .SetServiceUuid(new ParcelUuid(serviceUuid))
                            .Build();

                        var scanFilters = new List<ScanFilter>
                    {
                        serviceFilter
                    };
                        scannerCallback = new AndroidBleScannerCallback(this);

                        // create the server callback eagerly to have the system pay attention sooner in bring-up
                        gattServerCallback = new AndroidBleGattCallback(this);

                        // Both flags are raised before StartScan so that an immediate scan result
                        // can pass the check in FoundDevice.
                        isScanningAllowed = true;
                        canTryConnect = true;
                        lastScanFilters = scanFilters;
                        lastScanSettings = settings;
                        scanner.StartScan(scanFilters, settings, scannerCallback);
                        scanningStarted.SetResult(true);
                    }
                    catch (Exception e)
                    {
                        Log.Debug("AndroidBleClient - " + e);
                        scanningStarted.TrySetException(e);
                    }
                }));
                // Rethrows any exception from the executor block, so a missing adapter or scanner
                // fails this call.
                await scanningStarted.Task;

                // Android will introduce lag after the service starts scanning
                await Task.Delay(100);
            }
        }

        public async Task DisconnectFromServiceAsync()
        {
            // Released before waiting in line, so a connection stage that still holds a turn
            // cannot keep the disconnect waiting.
            currentConnectingTask?.Dispose();
            using (await blockingTaskQueue.WaitInLineAsync())
            {
                Log.Debug("AndroidBleClient - DisconnectFromServiceAsync");
                var tcs = new TaskCompletionSource<bool>();
                executor.Execute(new Runnable(() =>
                {
                    try
                    {
                        // Scanning stops before the GATT link is closed, so no new FoundDevice can
                        // start a connection during teardown.
                        scanner?.StopScan(scannerCallback);
                        nativeGattServer?.Close();
                        nativeGattServer?.Dispose();
                        gattServerCallback?.Dispose();
                        scanner?.Dispose();
                        scannerCallback?.Dispose();

                        nativeGattServer = null;
                        clientConfiguration = null;
                        LastConfiguration = null;
                        characteristicCallbacks.Clear();

                        currentConnectingTask = null;

                        // With both flags false, a late ConnectFailed or FoundDevice neither
                        // rescans nor reconnects.
                        isScanningAllowed = false;
                        canTryConnect = false;

                        tcs.TrySetResult(true);
                    }
                    catch (Exception e)
                    {
                        tcs.SetException(e);
                    }
                }));
                await tcs.Task;

                // Android will introduce lag after the service stops scanning (it doesnt respond for a little while)
                await Task.Delay(100);
            }
        }

        public async Task WriteWithoutResponseAsync(Guid characteristic, byte[] bytes)
        {
            using (await blockingTaskQueue.WaitInLineAsync())
            {
                Log.Debug($"AndroidBleClient - WriteWithoutResponseAsync");
                // Fails right away when no connect is active. The config is read under the turn so
                // the service GUID cannot change mid-write.
                var config = clientConfiguration ?? throw new Exception("Not running");

                // capture
                var serviceGuid = config.PrimaryService;

                var tcs = new TaskCompletionSource<bool>();

                // set up a special cancel token here, because this gatt write can hang, and we lose responding to requests that way.
                new CancellationTokenSource(1000).Token.Register(() =>
                {
                    tcs.TrySetCanceled();
                });

                executor.Execute(new Runnable(() =>
                {
                    try
                    {
                        // Get the Service
                        var service = nativeGattServer.GetService(Java.Util.UUID.FromString(serviceGuid.ToString()));
                        if (service == null)
                        {
                            throw new Exception($"Could not find service {serviceGuid}");
                        }

                        // Get the characteristic
                        var c = service.GetCharacteristic(Java.Util.UUID.FromString(characteristic.ToString()));
                        if (c == null)
                        {
                            throw new Exception($"Could not find characteristic {characteristic}");
                        }

                        // Write
                        if (!c.SetValue(bytes))
                        {
                            throw new Exception($"Failed to set characteristic {characteristic}");
                        }

                        // A write without response is still completed through
                        // CharacteristicWrittenCallback. The one-second cancel is the fallback if
                        // that never happens.
                        c.WriteType = GattWriteType.NoResponse;

                        // Set the callback
                        gattServerCallback.CharacteristicWrittenCallback = tcs;

                        // Submit the write
                        if (!nativeGattServer.WriteCharacteristic(c))
                        {
                            throw new Exception($"Failed to send characteristic {characteristic}");
                        }
                    }
                    catch (Exception e)
                    {
                        tcs.TrySetException(e);
                    }
                }));

                await tcs.Task;
            }
        }

        public async Task StopScanningAsync()
        {
            using (await blockingTaskQueue.WaitInLineAsync())
            {
                Log.Debug($"AndroidBleClient - StopScanningAsync");
                var tcs = new TaskCompletionSource<bool>();
                // Lowers isScanningAllowed on the executor as well, so a connection failure after
                // this point leaves the scanner stopped.
                executor.Execute(new Runnable(() =>
                {
                    try
                    {
                        isScanningAllowed = false;
                        scanner?.StopScan(scannerCallback);
                        tcs.TrySetResult(true);
                    }
                    catch (Exception e)
                    {
                        tcs.SetException(e);
                    }
                }));
                await tcs.Task;
            }
        }

        public async Task<byte[]> ReadCharacteristicAsync(Guid characteristic)
        {
            using (await blockingTaskQueue.WaitInLineAsync())
            {
                Log.Debug($"AndroidBleClient - ReadCharacteristicAsync");
                var tcs = new TaskCompletionSource<byte[]>();
                executor.Execute(new Runnable(() =>
                {
                    try
                    {
                        // Checked here on the executor because a disconnect may have cleared the
                        // link after the call was queued.
                        if (nativeGattServer == null || gattServerCallback == null)
                        {
                            Log.Debug("Failed to ReadCharacteristicAsync: there is no gatt server");
                            tcs.TrySetException(new Exception($"there is no gatt server"));
                            return;
                        }

                        if (!NamedCharacteristics.TryGetValue(characteristic, out var c))
                        {
                            tcs.TrySetException(new Exception($"Failed to ReadCharacteristicAsync: no such characteristic {characteristic}"));
                            return;
                        }

                        // Set the callback
                        gattServerCallback.CharacteristicReadCallback = tcs;

                        // Submit the read
                        if (!nativeGattServer.ReadCharacteristic(c))
                        {
                            tcs.TrySetException(new Exception("Failed to ReadCharacteristicAsync - ReadCharacteristic returned false"));
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        tcs.TrySetException(e);
                    }
                }));

                return await tcs.Task;
            }
        }

        /// <summary>
        /// Example: before any MTU exchange this returns 23. After OnMtuChanged(247) it returns
        /// 247.
        /// </summary>
        public int Mtu => currentMtu ?? 23;

        /// <summary>
        /// Invoked with values received for a characteristic. Unknown GUIDs make the dictionary
        /// indexer throw, and that exception, like any thrown by a handler, is swallowed by the
        /// empty catch.
        /// </summary>
        internal void OnCharacteristicWritten(Guid name, byte[] value)
        {
            try
            {
                characteristicCallbacks[name]?.Invoke(new ReceivedDataEvent()
                {
                    DataBytes = value,
                    CharacteristicGuid = name
                });
            }
            catch { }
        }

        /// <summary>
        /// Called for every scan result, so several calls can overlap. The scan is stopped first,
        /// and then canTryConnect lets only one call through per (re)started scan.
        /// </summary>
        internal async void FoundDevice(BluetoothDevice device)
        {
            IDisposable? thisJob = null;
            try
            {
                // Runs on the callback thread before queuing, which cuts off further results as
                // early as possible.
                scanner.StopScan(scannerCallback);

                thisJob = await blockingTaskQueue.WaitInLineAsync();
                // This may be called several times.  Avoid connecting to the first device, then disconnecting cleanly, then getting another FoundDevice before the connection can be opened
                if (!canTryConnect)
                {
                    thisJob.Dispose();
                    return;
                }
                // Cleared under the turn, so a second FoundDevice queued behind this one sees
                // false and returns.
                canTryConnect = false;

                executor.Execute(new Runnable(() =>
                {
                    try
                    {
                        Log.Debug("AndroidBleClient - FoundDevice");
                        // autoConnect is false, so Android makes a direct connection attempt.
                        // Further progress arrives through gattServerCallback.
                        nativeGattServer = device.ConnectGatt(applicationContext, false, gattServerCallback);
                        if (nativeGattServer == null)
                        {
                            Log.Debug("AndroidBleClient - FoundDevice - ConnectGatt returned no server");
                            ConnectFailed();
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Error(e, "ConnectGatt");
                        ConnectFailed();
                    }
                    finally
                    {
                        // The turn is released once ConnectGatt returns. The connection stages
                        // that follow take their own turns.
                        thisJob?.Dispose();
                    }
                }));
            }
            catch (Exception e)
            {
                Log.Error(e, "ConnectGatt");
                ConnectFailed();
            }
        }

        /// <summary>
        /// Releases the held connection turn before validation so that queued operations, such as
        /// reads, can run while onValidateConnection is pending.
        /// </summary>
        internal async void OnServicesDiscovered(List<BluetoothGattDescriptor> pendingDescriptors)
        {
            Log.Debug("AndroidBleClient - OnServicesDiscovered");

            // try to piggy back on the busy state for a little while
            currentConnectingTask?.Dispose();
            currentConnectingTask = null;

            // validate
            try
            {
                // A false result or an exception rejects this device, and ConnectFailed resumes
                // scanning for another.
                if (!await validateConnection())
                {
                    // This already disconnects
                    ConnectFailed();
                    return;
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "validateConnection");
                // This already disconnects
                ConnectFailed();
                return;
            }

            // Descriptor writes happen under one turn and strictly one at a time, because the
            // callback has only one DescriptorWrittenCallback slot.
            using (await blockingTaskQueue.WaitInLineAsync())
            {
                // Now there may be some descriptors which need updating to support notifications
                foreach (var descriptor in pendingDescriptors)
                {
                    var defaultDescriptorSubbed = new TaskCompletionSource<bool>();
                    gattServerCallback!.DescriptorWrittenCallback = defaultDescriptorSubbed;

                    // queue this on the executor, but await it on this task pool
                    executor.Execute(new Runnable(() =>
                    {
                        try
                        {
                            // A true return leaves completion to the gatt callback. Only a false
                            // return or an exception completes the source here.
                            if (!nativeGattServer.WriteDescriptor(descriptor))
                            {
                                defaultDescriptorSubbed.TrySetResult(false);
                            }
                        }
                        catch (Exception e)
                        {
                            defaultDescriptorSubbed.TrySetException(e);
                        }
                    }));

                    try
                    {
                        if (!await defaultDescriptorSubbed.Task)
                        {
                            Log.Debug("AndroidBleClient - GattConfigured - failed!");
                            ConnectFailed();
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Debug("AndroidBleClient - GattConfigured - failed " + e);
                        ConnectFailed();
                        return;
                    }
                }
            }

            // connected runs outside the queue, so it can issue reads and writes itself. If it
            // throws, the link is dropped.
            try
            {
                await connected();
                Log.Debug("AndroidBleClient - GattConfigured - success!");
            }
            catch (Exception e)
            {
                Log.Debug("AndroidBleClient - GattConfigured - failed " + e);
                ConnectFailed();
            }
        }

        /// <summary>
        /// Called from callbacks, the executor and async continuations. It closes the current link
        /// and, while scanning is allowed, re-arms canTryConnect and restarts the stored scan.
        /// </summary>
        internal void ConnectFailed()
        {
            // connection failed: wait for another one
            nativeGattServer?.Close();
            nativeGattServer = null;
            if (isScanningAllowed)
            {
                // It isn't explicitly safe to do this from any thread, we have to trust Android did something fucky
                canTryConnect = true;
                // This restart reuses the service UUID filter and low latency mode set up in
                // ConnectToServiceAsync; results are still passed to FoundDevice.
                scanner.StartScan(lastScanFilters, lastScanSettings, scannerCallback);
            }
        }

        /// <summary>
        /// On Connected, the turn taken here stays in currentConnectingTask until the next stage
        /// releases it. On Disconnected it is released right away and scanning resumes.
        /// </summary>
        internal async void OnConnectionStateChange(ProfileState newState)
        {
            // try to piggy back on the busy state for a little while
            currentConnectingTask?.Dispose();
            currentConnectingTask = null;
            var thisJob = await blockingTaskQueue.WaitInLineAsync();
            // Stored so that OnPhyUpdate, called directly below on newer SDKs or later from the
            // callback, can release this turn before taking its own.
            currentConnectingTask = thisJob;

            executor.Execute(new Runnable(() =>
            {
                try
                {
                    // Android can be stupid and fail to change PHY, giving up on the whole connection forever.
                    if (newState == ProfileState.Connected)
                    {
                        // Android 13 may have broken SetPreferredPhy https://issuetracker.google.com/issues/240673944
                        // so we delay that on later android versions
                        if (Build.VERSION.SdkInt >= BuildVersionCodes.SV2)
                        {
                            Log.Debug("AndroidBleClient - OnConnectionStateChange - skipping SetPreferredPhy because of android 13");
                            OnPhyUpdate();
                        }
                        else
                        {
                            Log.Debug("AndroidBleClient - OnConnectionStateChange - calling SetPreferredPhy");
                            // Requests the 2M PHY in both directions. The connection then waits
                            // for the gatt callback to report the PHY update.
                            nativeGattServer.SetPreferredPhy(BluetoothPhy.Le2m, BluetoothPhy.Le2m, BluetoothPhyOption.NoPreferred);
                        }
                    }
                    else if (newState == ProfileState.Disconnected)
                    {
                        Log.Debug("AndroidBleClient - OnConnectionStateChange - disconnecting");
                        // Released before ConnectFailed so that queued operations are not left
                        // waiting on a dropped link.
                        thisJob.Dispose();
                        ConnectFailed();
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e, "ConnectFailed");
                    // This already disconnects
                    thisJob.Dispose();
                    ConnectFailed();
                }
            }));
        }

        /// <summary>
        /// Starts the MTU exchange. If Android rejects the request, it falls back to discovering
        /// services at the default MTU.
        /// </summary>
        internal async void OnPhyUpdate()
        {
            // try to piggy back on the busy state for a little while
            currentConnectingTask?.Dispose();
            currentConnectingTask = null;
            var thisJob = await blockingTaskQueue.WaitInLineAsync();
            currentConnectingTask = thisJob;

            // do this async so we dont block android's thread (because sometimes the callbacks below never complete on this thread)
            executor.Execute(new Runnable(() =>
            {
                try
                {
                    // Example: when this returns true, the turn stays held in
                    // currentConnectingTask until OnMtuChanged takes over.
                    if (nativeGattServer.RequestMtu(515))
                    {
                        // discover services later, after onmtuchanged is comnpleted
                        return;
                    }
                    if (!nativeGattServer.DiscoverServices())
                    {
                        thisJob.Dispose();
                        ConnectFailed();
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e, "ConnectFailed");
                    // This already disconnects
                    thisJob.Dispose();
                    ConnectFailed();
                }
            }));
        }

        /// <summary>
        /// Records the negotiated MTU, or null, which Mtu then reports as 23. It then starts
        /// service discovery, whose result arrives through OnServicesDiscovered.
        /// </summary>
        internal async void OnMtuChanged(int? mtu)
        {
            // try to piggy back on the busy state for a little while
            currentConnectingTask?.Dispose();
            currentConnectingTask = null;
            var thisJob = await blockingTaskQueue.WaitInLineAsync();
            currentConnectingTask = thisJob;

            // do this async so we dont block android's thread
            executor.Execute(new Runnable(() =>
            {
                try
                {
                    // Update MTU
                    currentMtu = mtu;

                    // Now do services discovery... check OnDescriptorWrite in the AndroidBleGattCallback, as well as OnConnectionStateChange.)
                    if (!nativeGattServer.DiscoverServices())
                    {
                        thisJob.Dispose();
                        ConnectFailed();
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e, "ConnectFailed");
                    // This already disconnects
                    thisJob.Dispose();
                    ConnectFailed();
                }
            }));
        }
    }

    /// <summary>
    /// Passes scan results to the client. Scan failures are only logged, so a failed scan leaves
    /// the connect waiting with no device found.
    /// </summary>
    internal class AndroidBleScannerCallback : ScanCallback
    {
        private readonly AndroidBleClient androidBleClient;

        public AndroidBleScannerCallback(AndroidBleClient androidBleClient)
        {
            this.androidBleClient = androidBleClient;
        }

        public override void OnScanFailed([GeneratedEnum] ScanFailure errorCode)
        {
            Log.Debug("AndroidBleClient - AndroidBleScannerCallback - OnScanFailed");
            base.OnScanFailed(errorCode);
        }

        public override void OnScanResult([GeneratedEnum] ScanCallbackType callbackType, ScanResult? result)
        {
            var device = result?.Device;
            // Results without a device are passed to the base class and otherwise ignored.
            if (device == null) { base.OnScanResult(callbackType, result); return; }

            Log.Debug("AndroidBleClient - AndroidBleScannerCallback - OnScanResult");
            // Called for each result. Repeats are absorbed by the stop-scan and canTryConnect
            // check in FoundDevice.
            androidBleClient.FoundDevice(device);

            base.OnScanResult(callbackType, result);
        }
    }
}
