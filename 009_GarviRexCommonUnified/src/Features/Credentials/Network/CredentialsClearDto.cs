/*
 * Names credentials of one type to clear, by reference id. The constructor stores the given list
 * reference as is, so a null list stays null and later changes to the caller's list show here.
 */
using System;
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.Credentials.Network
{
    public class CredentialsClearDto : ICredentialRequest
    {
        public CredentialsClearDto(CredentialType type, List<Guid> referenceIds)
        {
            Type = type;
            ReferenceIds = referenceIds;
        }

        public CredentialType Type { get; set; }

        public bool? OverrideCache { get; set; }

        public List<Guid> ReferenceIds { get; set; }
    }
}
