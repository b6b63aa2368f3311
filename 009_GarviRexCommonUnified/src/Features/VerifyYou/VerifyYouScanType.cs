/*
 * String tags for scan types; nameof makes each value equal its field name.
 */
namespace GarviRex.Common.Unified.Features.VerifyYou
{
    public static class VerifyYouScanType
    {
        /// <summary>
        /// These are const strings, so callers compile their values in directly. Each Pro variant
        /// is its base name with Pro added, as in VerifyYouCodePro.
        /// </summary>
        public const string VerifyYouCode = nameof(VerifyYouCode);
        public const string VerifyYouCodePro = nameof(VerifyYouCodePro);
        public const string PhysicalLicense = nameof(PhysicalLicense);
        public const string PhysicalLicensePro = nameof(PhysicalLicensePro);
        public const string VerifyYouRemoteApi = nameof(VerifyYouRemoteApi);
        public const string VerifyYouRemotePortal = nameof(VerifyYouRemotePortal);
        public const string PortalSelfVerification = nameof(PortalSelfVerification);
    }
}
