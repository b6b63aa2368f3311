/*
 * Requests provisioning of one credential: an optional ReferenceId, number, ownership and data
 * elements, plus the common type and cache override. Elements starts as an empty list, so leaving
 * it unset means no elements rather than null.
 */
using System;
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Credentials.Network;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public class ProvisionCredentialDto : ICredentialRequest
    {
        public Guid? ReferenceId { get; set; }

        public string Number { get; set; }

        public CredentialType Type { get; set; }

        public bool? OverrideCache { get; set; }

        public Ownership Ownership { get; set; }

        public List<CredentialDataElementDto> Elements { get; set; } = new List<CredentialDataElementDto>();
    }
}
