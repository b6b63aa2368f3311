using System;

namespace GarviRex.Common.Features.VerifyYou
{
    /// <summary>
    /// Bits combine with |; the ushort backing allows up to 16 scopes. No 0 member, so an empty set
    /// has no name. Example: CoarseAgeCheck | LicenseNameAccess = 10.
    /// </summary>
    [Flags]
    public enum VerifyYouDataScopes : ushort
    {
        /// <summary>
        /// Implicitly included in all others.
        /// </summary>
        ValidLicenseCheck = 1,
        /// <summary>
        /// Emits ONLY true or false of OVER or UNDER magic cutoff ages of 18 or 21.
        /// </summary>
        CoarseAgeCheck = 1 << 1,
        /// <summary>
        /// (legacy credentials only) Calling app wants the national NLETS identifier for the customer. 
        /// This can be very Personally identifiable and should be used with caution.
        /// </summary>
        LicenseNumberAccess = 1 << 2,
        /// <summary>
        /// Legal First name, Middle name, Last name, Suffix
        /// </summary>
        LicenseNameAccess = 1 << 3,
        /// <summary>
        /// A full size portrait from the drivers license footage (legacy licenses only)
        /// </summary>
        DriversLicensePortrait = 1 << 4
    }
}
