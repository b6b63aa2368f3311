/*
 * Holds a license's issue and personal details together with its media, endorsements and
 * restrictions, plus the Dorneto credential type when one applies.
 */
using System;
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.Licenses
{
    public class LicenseDetailsContract
    {
        /// <summary>
        /// Starts all three lists empty so callers can add items at once, but the public setters
        /// can still replace any list with null.
        /// </summary>
        public LicenseDetailsContract()
        {
            LicenseMedia = new List<LicenseMediaContract>();
            LicenseEndorsements = new List<LicenseEndorsementContract>();
            LicenseRestrictions = new List<LicenseRestrictionContract>();
        }
        //ReturnIssueInformation
        public bool? IsRealID { get; set; }

        public string AAMVACode { get; set; }

        //ReturnPersonalInformation
        public DateTime DateOfBirth { get; set; }

        public DateTime IssueDate { get; set; }

        /// <summary>
        /// Returns the type of credential if the license type is Dorneto
        /// </summary>
        public DornetoCredential DornetoCredential { get; set; }

        public List<LicenseMediaContract> LicenseMedia { get; set; }

        public List<LicenseEndorsementContract> LicenseEndorsements { get; set; }

        public List<LicenseRestrictionContract> LicenseRestrictions { get; set; }
    }
}
