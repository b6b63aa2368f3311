/*
 * Helpers for facial scan results and session statuses. They check that a scan's payloads are
 * complete, test for cancellation, and map each status to a user-facing message.
 */
using GarviRex.Forms.Features.FaceTec.Constants;
using GarviRex.Forms.Features.FaceTec.Models;

namespace GarviRex.Forms.Extensions;

public static class FaceTecExtensions
{
    /// <summary>
    /// Both user-cancel statuses use this text, so they show the same message.
    /// </summary>
    private const string cancelMessage = "Facial Scan cancelled";

    public static bool IsValidScan(this FaceTecScanResult scan)
    {
        // A scan is valid only when the face scan and both the full and low-quality audit trail
        // payloads are non-empty. A null scan is invalid.
        return scan != null &&
            !string.IsNullOrEmpty(scan.FaceScanBase64)
            && !string.IsNullOrEmpty(scan.AuditTrailCompressedBase64)
            && !string.IsNullOrEmpty(scan.LowQualityAuditTrailCompressedBase64);
    }

    /// <summary>
    /// Two statuses count as cancellation: a plain user cancel, and a cancel through the ready
    /// screen's clickable subtext.
    /// </summary>
    public static bool IsCanceledStatus(this FaceTecScanSessionStatus status) => status == FaceTecScanSessionStatus.UserCancelled ||
                                                                                 status == FaceTecScanSessionStatus.UserCancelledViaClickableReadyScreenSubtext;

    /// <summary>
    /// For example, LockedOut maps to the temporary lock-out text, and UnknownInternalError has its
    /// own message, separate from the default.
    /// </summary>
    public static string GetSessionStatusMessage(this FaceTecScanSessionStatus status)
    {
        // Camera initialization issue and context switch share one message. Any status not listed,
        // including values outside the enum, falls to the generic unknown-error text.
        return status switch
        {
            FaceTecScanSessionStatus.UserCancelled => cancelMessage,
            FaceTecScanSessionStatus.UserCancelledViaClickableReadyScreenSubtext => cancelMessage,
            FaceTecScanSessionStatus.CameraPermissionDenied => "Unable to start Facial Scan. Camera Permission is required",
            FaceTecScanSessionStatus.CameraInitializationIssue or FaceTecScanSessionStatus.ContextSwitch => "Issue initializing the camera or switching session context",
            FaceTecScanSessionStatus.EncryptionKeyInvalid => "Invalid encryption key",
            FaceTecScanSessionStatus.GracePeriodExceeded => "Session grace period has exceeded",
            FaceTecScanSessionStatus.LandscapeModeNotAllowed => "Landscape mode is not allowed for Facial Scans",
            FaceTecScanSessionStatus.LockedOut => "You are temporarily locked out from the session",
            FaceTecScanSessionStatus.Timeout => "Session timed out",
            FaceTecScanSessionStatus.LowMemory => "Low memory, unable to complete session",
            FaceTecScanSessionStatus.MissingGuidanceImages => "Missing guidance images",
            FaceTecScanSessionStatus.NonProductionModeKeyInvalid => "Invalid key in non-production mode",
            FaceTecScanSessionStatus.SessionCompletedSuccessfully => "Facial Scan completed successfully",
            FaceTecScanSessionStatus.SessionUnsuccessful => "Facial Scan was unsuccessful",
            FaceTecScanSessionStatus.ReversePortraitNotAllowed => "Reverse portrait mode is not allowed for Facial Scans",
            FaceTecScanSessionStatus.NonProductionModeNetworkRequired => "Network connection is required in non-production mode",
            FaceTecScanSessionStatus.UnknownInternalError => "An unknown error internal has occurred",
            _ => "An unknown error has occurred"
        };
    }
}
