using IdParser;
using System;

namespace GarviRex.Common.Features.VerifyYou
{
    /// <summary>
    /// Verification request made from a scanned physical licence.
    /// </summary>
    public class PhysicalLicenseVerifyYouContract
    {
        /// <summary>
        /// internal random ID used to map click/session data and renews/rebill billing events back to a VerifyYou Pro Company
        /// </summary>
        public int? VerifyYouProCompanyId { get; set; }

        /// <summary>
        /// (optional) Human-readable VerifyYou Pro reference number that identifies a verification session
        /// </summary>
        public string ReferenceNumber { get; set; }
        public string DriverLicenseNumber { get; set; }
        public string AuditNumber { get; set; }

        //Location info
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }

        // IIN
        public IssuerIdentificationNumber IssuerIdentificationNumber { get; set; }
        /// <summary>
        /// Compares the issuer identification number from IdParser with the Dorneto value.
        /// </summary>
        public bool IsDornetoCredential => IssuerIdentificationNumber == IssuerIdentificationNumber.Dorneto;

        public String Name { get; set; }
        public DateTime DateOfBirth { get; set; }
        public DateTime ExpirationDate { get; set; }
    }
}
