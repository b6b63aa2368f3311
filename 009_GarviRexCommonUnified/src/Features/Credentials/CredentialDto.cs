/*
 * Describes one credential: an optional ReferenceId, its number, type, ownership and search result
 * type, plus raw data elements and display groups. Both lists start empty rather than null, so
 * callers can add to them without a null check.
 */
using System;
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public class CredentialDto : ICredentialDto
    {
        public Guid? ReferenceId { get; set; }

        public string Number { get; set; }

        public CredentialType Type { get; set; }

        public Ownership Ownership { get; set; }

        public CredentialSearchResultType CredentialSearchResultType { get; set; }

        public List<CredentialDataElementDto> Elements { get; set; } = new List<CredentialDataElementDto>();

        public List<CredentialDetailDisplayGroupDto> DetailDisplayGroups { get; set; } = new List<CredentialDetailDisplayGroupDto>();
    }
}
