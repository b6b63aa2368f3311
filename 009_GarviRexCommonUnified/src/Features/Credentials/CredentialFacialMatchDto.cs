/*
 * Carries a face scan and two audit trail images as strings that default to empty, a SessionId
 * that stays null unless set, a StoreAsFaceVector flag, and the common request fields.
 */
using GarviRex.Common.Unified.Features.Credentials.Network;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public class CredentialFacialMatchDto : ICredentialRequest
    {
        public string FaceScan { get; set; } = string.Empty;

        public string AuditTrailImage { get; set; } = string.Empty;

        public string LowQualityAuditTrailImage { get; set; } = string.Empty;

        public string SessionId { get; set; }

        public bool StoreAsFaceVector { get; set; }

        public CredentialType Type { get; set; }

        public bool? OverrideCache { get; set; }
    }
}
