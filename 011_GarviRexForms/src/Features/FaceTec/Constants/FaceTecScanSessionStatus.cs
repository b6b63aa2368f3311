/*
 * Lists the outcomes a FaceTec scan session can end with. Every value is numbered explicitly from
 * 0 to 17, so reordering the members does not change their numbers.
 */
namespace GarviRex.Forms.Features.FaceTec.Constants
{
    public enum FaceTecScanSessionStatus
    {
        /// <summary>
        /// Success is 0, so a default-initialized status reads as success.
        /// </summary>
        SessionCompletedSuccessfully = 0,
        SessionUnsuccessful = 1,
        UserCancelled = 2,
        NonProductionModeKeyInvalid = 3,
        CameraPermissionDenied = 4,
        ContextSwitch = 5,
        LandscapeModeNotAllowed = 6,
        ReversePortraitNotAllowed = 7,
        Timeout = 8,
        LowMemory = 9,
        NonProductionModeNetworkRequired = 10,
        GracePeriodExceeded = 11,
        EncryptionKeyInvalid = 12,
        MissingGuidanceImages = 13,
        CameraInitializationIssue = 14,
        LockedOut = 15,
        UnknownInternalError = 16,
        UserCancelledViaClickableReadyScreenSubtext = 17
    }
}
