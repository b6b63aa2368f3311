/*
 * Requests one credential by ReferenceId and type, both set through the only constructor;
 * OverrideCache and RenderCredential are nullable and stay null unless set.
 */
using System;

namespace GarviRex.Common.Unified.Features.Credentials.Network
{
    public class CredentialRequestDto : ICredentialRequest
    {
        public CredentialRequestDto(Guid referenceId, CredentialType type)
        {
            ReferenceId = referenceId;
            Type = type;
        }

        public Guid ReferenceId { get; set; }

        public CredentialType Type { get; set; }

        public bool? OverrideCache { get; set; }

        public bool? RenderCredential { get; set; }
    }
}
