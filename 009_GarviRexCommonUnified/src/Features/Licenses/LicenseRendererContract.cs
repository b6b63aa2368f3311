/*
 * Plain settable record with no logic of its own; every member is an auto-property, so an unset
 * string or list reads as null, an unset flag as false and an unset birth date as
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.Licenses
{
    /// <summary>
    /// The licence flattened into one record: what the card renderer, the AAMVA barcode and the
    /// mDL issuance read.
    /// </summary>
    public class LicenseRendererContract
    {
        public string DriversLicenseNumber { get; set; }
        public string AuditNumber { get; set; }
        public string LicenseClass { get; set; }

        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        /// <summary>
        /// Not nullable, so a missing birth date cannot be told apart from DateTime.MinValue.
        /// </summary>
        public DateTime DateOfBirth { get; set; }

        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string County { get; set; }

        public string SexType { get; set; }
        public string Height { get; set; }
        public string Weight { get; set; }
        public string EyeColor { get; set; }

        /// <summary>
        /// An unset flag reads false, the same as an explicit no.
        /// </summary>
        public bool IsMinor { get; set; }
        public bool IsOrganDonor { get; set; }
        public bool IsVeteran { get; set; }
        public bool IsDisabledVeteran { get; set; }
        public bool IsSexOffender { get; set; }
        public bool IsCajun { get; set; }
        public bool IsAutism { get; set; }
        public bool IsAccommodation { get; set; }
        public bool IsHardship { get; set; }
        public bool IsHandicap { get; set; }
        public bool IsRealID { get; set; }
        public bool IsDuplicate { get; set; }
        public bool IsLimitedTerm { get; set; }
        public bool IsNonDomiciled { get; set; }

        /// <summary>
        /// Nested contracts stay null until assigned.
        /// </summary>
        public DornetoCredential DornetoCredential { get; set; }
        public LicenseDocumentContract LicenseDocument { get; set; }
        /// <summary>
        /// The lists are not created here, so each is null until a caller assigns one; an empty
        /// list and null are different values.
        /// </summary>
        public List<LicenseEndorsementContract> LicenseEndorsements { get; set; }
        public List<LicenseRestrictionContract> LicenseRestrictions { get; set; }
        public List<LicenseMediaContract> LicenseMedia { get; set; }
    }
}
