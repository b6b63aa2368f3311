/*
 * Result of scanning a health card: issuer URL, offline and signature-verified flags, optional
 * company id and effective date, plus patient details.
 */
using System;

namespace GarviRex.Common.Features.HealthCards
{
    public class ScannedHealthCardDto
    {
        public int? VerifyYouProCompanyId { get; set; }
        public string IssuerUrl { get; set; }
        public bool IsOfflineScan { get; set; }
        public bool JwsSignatureVerified { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public VaccinePatientDto VaccinePatientDto { get; set; }
    }
}
