using System;

namespace GarviRex.Common.Unified.Features.TelvaNex.Constants
{
    /// <summary>
    /// Every member is obsolete in favour of ICredentialDto.CredentialSearchResultType. The
    /// explicit values 0 to 2 keep earlier numbers decoding to the same names.
    /// </summary>
    public enum SearchMedicaidCardResponseType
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
        NotFound = 2
    }
}
