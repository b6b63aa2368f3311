/*
 * Bit flags stored in 16 bits, one bit per scope, combined with the | operator; ValidLicenseCheck
 * | CoarseAgeCheck is 3.
 */
using System;

namespace GarviRex.Common.Unified.Features.VerifyYou
{
    [Flags]
    public enum VerifyYouDataScopes : UInt16
    {
        ValidLicenseCheck = 0b_0000_0001,
        CoarseAgeCheck = 0b_0000_0010,
        LicenseNumberAccess = 0b_0000_0100,
        LicenseNameAccess = 0b_0000_1000,
        DriversLicensePortrait = 0b_0001_0000,
    }
}
