/*
 * Transfer shape of a credential: reference id, number, type, owner, search result status and its
 * list of data elements.
 */
using System;
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public interface ICredentialDto
    {
        #region ICredentialDto Members
        /// <summary>
        /// Nullable here, unlike the non-null ReferenceId on ICredential.
        /// </summary>
        Guid? ReferenceId { get; set; }
        string Number { get; set; }
        CredentialType Type { get; set; }
        Ownership Ownership { get; set; }
        CredentialSearchResultType CredentialSearchResultType { get; set; }
        List<CredentialDataElementDto> Elements { get; set; }
        #endregion
    }
}
