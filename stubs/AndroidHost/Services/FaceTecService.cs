// Stands in for 010's Features/FaceTec/Services/FaceTecService (the FaceTec SDK's liveness check
// with the camera). There is no FaceTec SDK or camera here: initializing succeeds, and a liveness
// check answers from an image file (the host's --face option) as the face scan and its audit trail
// image; with no such file the user has cancelled.
using System;
using System.IO;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.FaceTec;
using GarviRex.Forms.Features.FaceTec.Constants;
using GarviRex.Forms.Features.FaceTec.Models;
using GarviRex.Forms.Features.FaceTec.Services;

namespace GarviRex.AndroidHost.Services
{
    public class FaceTecService : FaceTecServiceBase
    {
        static bool initialized;

        /// <summary>The image file the liveness check answers with; null for none.</summary>
        public static string FaceImagePath { get; set; }

        public override FaceTecStatusResult GetStatus()
        {
            return new FaceTecStatusResult
            {
                Version = "host " + typeof(FaceTecService).Assembly.GetName().Version,
                Status = initialized ? FaceTecStatus.Initialized : FaceTecStatus.NotInitialized
            };
        }

        public override async Task<FaceTecScanResult> LivenessCheck(string sessionToken)
        {
            var path = FaceImagePath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return new FaceTecScanResult { Status = FaceTecScanSessionStatus.UserCancelled };

            var image = Convert.ToBase64String(await File.ReadAllBytesAsync(path));
            return new FaceTecScanResult
            {
                FaceScanBase64 = image,
                AuditTrailCompressedBase64 = image,
                LowQualityAuditTrailCompressedBase64 = image,
                Status = FaceTecScanSessionStatus.SessionCompletedSuccessfully
            };
        }

        protected override void Initialize(FaceTecConfigurationDto config, TaskCompletionSource<bool> taskCompletionSource)
        {
            initialized = true;
            taskCompletionSource.SetResult(true);
        }
    }
}
