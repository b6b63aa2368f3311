/*
 * Turns Android's advertising callbacks into the outcome of a task that the caller passes in and
 * awaits. A successful start completes that task with true, and a failure faults it with an
 * exception that names the failure code. Whichever callback arrives first settles the task.
 */
using System;
using System.Threading.Tasks;
using Android.Bluetooth.LE;
using Serilog;

namespace GarviRex.Droid.Features.Bluetooth
{
    public class AndroidBleAdvertiseCallback : AdvertiseCallback
    {
        private readonly TaskCompletionSource<bool> taskCompletionSource;

        public AndroidBleAdvertiseCallback(TaskCompletionSource<bool> taskCompletionSource)
        {
            this.taskCompletionSource = taskCompletionSource;
        }

        public override void OnStartSuccess(AdvertiseSettings settingsInEffect)
        {
            Log.Debug("AndroidBleAdvertiseCallback - OnStartSuccess");
            base.OnStartSuccess(settingsInEffect);
            // TrySetResult leaves the task as it is if it is already complete, for example after it was cancelled
            // by a close.
            this.taskCompletionSource.TrySetResult(true);
        }

        public override void OnStartFailure(AdvertiseFailure errorCode)
        {
            Log.Debug("AndroidBleAdvertiseCallback - OnStartFailure");
            base.OnStartFailure(errorCode);
            // TrySetException also leaves a task that is already completed or cancelled as it is,
            // instead of throwing.
            this.taskCompletionSource.TrySetException(new Exception("Failed to start advertising: " + errorCode.ToString("G")));
        }
    }
}
