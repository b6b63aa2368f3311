/*
 * Creates BLE server and client handles for the app's activity. All handles share one
 * BluetoothManager, the activity's main-thread executor and one BlockingTaskQueue, so server and
 * client operations from the same provider wait in one line.
 */
using Android.Bluetooth;
using Common.Iso18013.Bluetooth;
using GarviRex.Droid.Configuration;
using GarviRex.Common.Unified.Helpers;

namespace GarviRex.Droid.Features.Bluetooth
{
    public class AndroidBleTransportProvider : IBleTransportProvider
    {
        public const int HackCooldown = 100;
        private readonly MainActivity applicationContext;
        private readonly BluetoothManager bluetoothManager;
        private readonly Java.Util.Concurrent.IExecutor executor;
        /// <summary>
        /// One queue per provider, shared by every handle it creates.
        /// </summary>
        private readonly BlockingTaskQueue bleBlockingQueue = new BlockingTaskQueue();

        public AndroidBleTransportProvider(MainActivity applicationContext)
        {
            this.applicationContext = applicationContext;
            this.bluetoothManager = (BluetoothManager)applicationContext.GetSystemService(Android.Content.Context.BluetoothService);
            // Handles post their native Bluetooth work through this executor, which runs it on the
            // main thread.
            executor = AndroidX.Core.Content.ContextCompat.GetMainExecutor(applicationContext);
        }

        public IBleServer CreateServerHandle()
        {
            return new AndroidBleServer(this.applicationContext, this.bluetoothManager, this.executor, this.bleBlockingQueue);
        }

        public IBleClient CreateClientHandle()
        {
            return new AndroidBleClient(this.applicationContext, this.bluetoothManager, this.executor, this.bleBlockingQueue);
        }
    }
}
