/*
 * Output of a liveness scan: face scan and audit trail images as Base64 strings, plus the session
 * status.
 */
using GarviRex.Forms.Features.FaceTec.Constants;

namespace GarviRex.Forms.Features.FaceTec.Models
{
    public class FaceTecScanResult
    {
        public string FaceScanBase64 { get; set; }
        public string AuditTrailCompressedBase64 { get; set; }
        public string LowQualityAuditTrailCompressedBase64 { get; set; }
        public FaceTecScanSessionStatus Status { get; set; }
    }
}
