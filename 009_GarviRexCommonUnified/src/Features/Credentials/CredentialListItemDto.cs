/*
 * A compact credential entry for lists: a non-nullable ReferenceId, its number and its type.
 */
using System;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public class CredentialListItemDto
    {
        public Guid ReferenceId { get; set; }

        public string Number { get; set; }

        public CredentialType Type { get; set; }
    }
}
