/*
 * Holds a scanned health card's outcome: company id, issuer, offline flag, signature check,
 * patient data and an optional effective date.
 */
using System;

namespace GarviRex.Common.Unified.Features.HealthCards;

public class ScannedHealthCardDto
{
    public int? VerifyYouProCompanyId { get; set; }
    public string IssuerUrl { get; set; }
    public bool IsOfflineScan { get; set; }
    public bool JwsSignatureVerified { get; set; }
    public VaccinePatientDto VaccinePatientDto { get; set; }
    public DateTime? EffectiveDate { get; set; }
}
