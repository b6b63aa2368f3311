/*
 * Carries the fields of a physical license check, including optional company id and coordinates.
 * IsDornetoCredential is computed from IssuerIdentificationNumber on each read rather than stored,
 * so setting the issuer is what makes it true.
 */
using System;
using IdParser;

namespace GarviRex.Common.Unified.Features.VerifyYou
{
    public class PhysicalLicenseVerifyYouContract
    {
        public int? VerifyYouProCompanyId { get; set; }
        public string ReferenceNumber { get; set; }
        public string DriverLicenseNumber { get; set; }
        public string AuditNumber { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public IssuerIdentificationNumber IssuerIdentificationNumber { get; set; }
        public bool IsDornetoCredential => IssuerIdentificationNumber == IssuerIdentificationNumber.Dorneto;
        public string Name { get; set; }
        public DateTime DateOfBirth { get; set; }
        public DateTime ExpirationDate { get; set; }
    }
}
