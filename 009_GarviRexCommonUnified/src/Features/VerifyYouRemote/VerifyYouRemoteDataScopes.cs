/*
 * Bit flags with one power of two per field, combined with |. For example, Name | DateOfBirth is
 * 34, and setting all fifteen flags from FrontPortrait to LicenseExpirationDate gives 32767.
 */
using System;

namespace GarviRex.Common.Unified.Features.VerifyYouRemote
{
    [Flags]
    public enum VerifyYouRemoteDataScopes
    {
        FrontPortrait = 1,
        Name = 2,
        LicenseStatus = 4,
        LicenseNumber = 8,
        DateOfIssue = 16,
        DateOfBirth = 32,
        Address = 64,
        LicenseClass = 128,
        Sex = 256,
        AuditNumber = 512,
        Signature = 1024,
        CoarseAge = 2048,
        VaccinationStatus = 4096,
        VaccinationDate = 8192,
        LicenseExpirationDate = 16384,
    }
}
