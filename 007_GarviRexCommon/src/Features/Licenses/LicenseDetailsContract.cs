/*
 * Extra license details: AAMVA code, date of birth, and media, endorsements and restrictions.
 */
using System;
using System.Collections.Generic;

namespace GarviRex.Common.Features.Licenses
{
    public class LicenseDetailsContract
    {
        /// <summary>
        /// The lists start empty so callers can add to them at once, though a setter can still
        /// replace one with null.
        /// </summary>
        public LicenseDetailsContract()
        {
            this.LicenseMedia = new List<LicenseMediaContract>();
            this.LicenseEndorsements = new List<LicenseEndorsementContract>();
            this.LicenseRestrictions = new List<LicenseRestrictionContract>();
        }

        public string AAMVACode { get; set; }
        public DateTime DateOfBirth { get; set; }

        public List<LicenseMediaContract> LicenseMedia { get; set; }
        public List<LicenseEndorsementContract> LicenseEndorsements { get; set; }

        public List<LicenseRestrictionContract> LicenseRestrictions { get; set; }
    }
}
