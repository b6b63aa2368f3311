/*
 * Outcomes of a vehicle registration search, with explicit values. Provisionable is 0, so it is
 * the default value. Error, Found and NotFound are marked Obsolete and point to the matching
 * CredentialSearchResultType members.
 */
using System;

namespace GarviRex.Common.Unified.Features.SelriVex.Constants
{
    public enum SearchVehicleRegistrationResponseType
    {
        Provisionable = 0,

        /// <summary>
        /// Obsolete, use <see cref="GarviRex.Common.Unified.Features.Credentials.CredentialSearchResultType.Error"/>.
        /// </summary>
        [Obsolete("use ICredentialDto.CredentialSearchResultType.Error")]
        Error = 1,

        /// <summary>
        /// Obsolete, use <see cref="GarviRex.Common.Unified.Features.Credentials.CredentialSearchResultType.Found"/>.
        /// </summary>
        [Obsolete("use ICredentialDto.CredentialSearchResultType.Found")]
        Found = 2,

        /// <summary>
        /// Obsolete, use <see cref="GarviRex.Common.Unified.Features.Credentials.CredentialSearchResultType.NotFound"/>.
        /// </summary>
        [Obsolete("use ICredentialDto.CredentialSearchResultType.NotFound")]
        NotFound = 3,

        // errors specific to Vehicle Registration
        DriversLicenseMismatch = 4,
        /// <summary>
        /// The registration-specific values run without gaps up to 13. Stored or transmitted
        /// numbers depend on them, so existing values must stay as they are.
        /// </summary>
        AcquiredDateMismatch = 5,
        NameMismatch = 6,
        InvalidFlags = 7,
        Duplicate = 8,
        ItiNotFound = 9,
        ItiError = 10,
        Disallowed = 11,
        ImportNotFound = 12,
        OMVIneligible = 13,
    }
}
