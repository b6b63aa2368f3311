using System;

namespace GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Domain
{
    /// <summary>
    /// Error, Found and NotFound are obsolete but keep values 0 to 2, so numbers already sent or
    /// stored still decode to the same names. Permit-specific results continue from 3.
    /// </summary>
    public enum ConcealedCarryPermitSearchResponseType
    {
        /// <summary>
        /// Obsolete, use <see cref="GarviRex.Common.Unified.Features.Credentials.CredentialSearchResultType.Error"/>.
        /// </summary>
        [Obsolete("use ICredentialDto.CredentialSearchResultType.Error")]
        Error = 0,

        /// <summary>
        /// Obsolete, use <see cref="GarviRex.Common.Unified.Features.Credentials.CredentialSearchResultType.Found"/>.
        /// </summary>
        [Obsolete("use ICredentialDto.CredentialSearchResultType.Found")]
        Found = 1,

        /// <summary>
        /// Obsolete, use <see cref="GarviRex.Common.Unified.Features.Credentials.CredentialSearchResultType.NotFound"/>.
        /// </summary>
        [Obsolete("use ICredentialDto.CredentialSearchResultType.NotFound")]
        NotFound = 2,

        Duplicate = 3,

        /// <summary>
        /// Conceal Carry specific
        /// </summary>
        PortraitNotFound = 4,

        InvalidStatus = 5
    }
}
