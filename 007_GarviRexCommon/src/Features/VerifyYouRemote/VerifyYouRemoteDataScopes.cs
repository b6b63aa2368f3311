/*
 * Bit flags for the data a remote verification session may share; each member is one distinct bit,
 * so scopes combine with bitwise OR and are tested with a mask.
 */
using System;

namespace GarviRex.Common.Features.VerifyYouRemote
{
    [Flags]
    public enum VerifyYouRemoteDataScopes
    {
        FrontPortrait     = 1 << 0,
        Name              = 1 << 1,
        LicenseStatus     = 1 << 2,
        LicenseNumber     = 1 << 3,
        DateOfIssue       = 1 << 4,
        DateOfBirth       = 1 << 5,
        Address           = 1 << 6,
        LicenseClass      = 1 << 7,
        Sex               = 1 << 8,
        AuditNumber       = 1 << 9,
        Signature         = 1 << 10,
        CoarseAge         = 1 << 11,
        VaccinationStatus = 1 << 12, 
        /// <summary>
        /// This is the highest bit, 1 &lt;&lt; 13 or 8192, so setting all fourteen flags gives
        /// 16383.
        /// </summary>
        VaccinationDate   = 1 << 13
    }
}
