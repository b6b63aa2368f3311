/*
 * Android implementation of the FaceTec service on top of the FaceTecAuth SDK. Initialize preloads
 * the SDK, then starts production initialization, and FaceTecInitializeCallback completes the
 * caller's task with the success flag. LivenessCheck creates a new LivenessCheckProcessor for each
 * call. The processor launches the SDK session activity and returns a task that completes when the
 * SDK hands back the session result, after which the SDK is told to succeed or cancel. GetStatus
 * reports the SDK version and whether the SDK reports itself initialized.
 */
using Android.App;
using Android.Content;
using FaceTecAuth;
using GarviRex.Common.Unified.Features.FaceTec;
using GarviRex.Droid.Helpers;
using GarviRex.Forms.Features.FaceTec;
using GarviRex.Forms.Features.FaceTec.Constants;
using GarviRex.Forms.Features.FaceTec.Models;
using GarviRex.Forms.Features.FaceTec.Services;
using SimpleInjector;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Droid.Features.FaceTec.Services
{
    public class FaceTecService : FaceTecServiceBase
    {
        /// <summary>
        /// The field initializer runs once at construction, so every later call uses this same
        /// Activity even if a different one becomes current.
        /// </summary>
        private readonly Activity context = Platform.CurrentActivity;
        public override Task<FaceTecScanResult> LivenessCheck(string sessionToken)
        {
             // A new processor per call gives each scan its own task source.
             return new LivenessCheckProcessor(context, sessionToken).Scan();
        }

        public override FaceTecStatusResult GetStatus()
        {
            // Status is Enabled only when the SDK reports Initialized; every other SDK status maps
            // to Disabled.
            return new FaceTecStatusResult
            { 
                Version = FaceTecAuth.FaceTec.Version(),
                Status = FaceTecAuth.FaceTec.GetStatus(context) == FaceTecSDKStatus.Initialized ? GarviRex.Forms.Features.FaceTec.Constants.FaceTecStatus.Enabled : GarviRex.Forms.Features.FaceTec.Constants.FaceTecStatus.Disabled
            };
        }

        protected override void Initialize(FaceTecConfigurationDto config, TaskCompletionSource<bool> taskCompletionSource)
        {
            // Preload is called before initialization, on the same Activity.
            FaceTecAuth.FaceTec.Preload(context);

            // Returns without waiting; the base class's task source is completed later, when the
            // SDK invokes the callback.
            FaceTecAuth.FaceTec.InitializeInProductionMode(context, config.MobileEncryptionKey, config.DeviceKey,
           config.FaceMapEncryptionPublicKey, new FaceTecInitializeCallback(taskCompletionSource));
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object so the SDK can hold and call this instance as its face scan
    /// processor.
    /// </summary>
    public class LivenessCheckProcessor : Java.Lang.Object, IFaceTecScan, IFaceTecFaceScanProcessor
    {
        private readonly Activity context;
        private readonly string sessionToken;
        /// <summary>
        /// Created lazily in Scan and completed in ProcessSessionWhileFaceTecSDKWaits.
        /// </summary>
        private TaskCompletionSource<FaceTecScanResult> tcs;

        public LivenessCheckProcessor(Activity context, string sessionToken)
        {
            this.context = context;
            this.sessionToken = sessionToken;
        }

        public Task<FaceTecScanResult> Scan()
        {
            // Created only when null, so repeated Scan calls on one instance share one task.
            if (tcs == null)
            {
                tcs = new TaskCompletionSource<FaceTecScanResult>();
            }

            // Launches the SDK session with this object as processor; the returned task stays
            // pending until the SDK calls back.
            FaceTecSessionActivity.CreateAndLaunchSession(context, this, sessionToken);
            return tcs.Task;
        }

        public void ProcessSessionWhileFaceTecSDKWaits(FaceTecSessionResult result, IFaceTecFaceScanResultCallback callback)
        {
            // Records whether the SDK callback has already been answered, so the catch block never
            // answers it a second time.
            var answered = false;
            try
            {
                // The status is mapped by its SDK name. Each audit trail takes its first image, or
                // null when the array is empty.
                var res = new FaceTecScanResult()
                {
                    FaceScanBase64 = result.FaceScanBase64,
                    Status = result.Status.Name().GetStatusFromName(),
                    AuditTrailCompressedBase64 = result.GetAuditTrailCompressedBase64().FirstOrDefault(),
                    LowQualityAuditTrailCompressedBase64 = result.GetLowQualityAuditTrailCompressedBase64().FirstOrDefault()
                };

                // The caller's task is completed before the SDK callback is answered.
                tcs.SetResult(res);

                answered = true;
                // Only Success calls Succeed; every other status cancels the SDK session.
                if (res.Status == FaceTecScanSessionStatus.Success)
                {
                    callback.Succeed();
                }
                else
                {
                    callback.Cancel();
                }

            }catch(Exception ex)
            {
                // If mapping fails, the caller's task faults and the SDK callback is cancelled.
                tcs.TrySetException(ex);
                // Cancels only when the failure came before any answer was given, for example
                // during mapping.
                if (!answered)
                {
                    callback.Cancel();
                }

            }
        }

       
    }

    /// <summary>
    /// Bridges the SDK's initialization callback to a TaskCompletionSource.
    /// </summary>
    public class FaceTecInitializeCallback : FaceTecAuth.FaceTec.InitializeCallback
    {
        private readonly TaskCompletionSource<bool> taskCompletionSource;

        public FaceTecInitializeCallback(TaskCompletionSource<bool> taskCompletionSource)
        {
            this.taskCompletionSource = taskCompletionSource;
        }

        public override void OnCompletion(bool successful)
        {
            // Completes with true or false and never faults. A second OnCompletion on the same
            // source would make SetResult throw.
            taskCompletionSource.SetResult(successful);
        }
    }

}
