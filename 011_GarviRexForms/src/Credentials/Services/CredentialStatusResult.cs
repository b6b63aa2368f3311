/*
 * Pairs a credential's reference id with the action decided for it, plus an optional renewal
 * status text; the empty constructor leaves the id as Guid.Empty.
 */
using GarviRex.Common.Unified.Features.Credentials;
using System;

namespace GarviRex.Forms.Credentials.Services
{
    public class CredentialStatusResult
    {
        public CredentialStatusResult()
        {
        }

        public CredentialStatusResult(Guid referenceId, CredentialAction action)
        {
            ReferenceId = referenceId;
            Action = action;
        }

        public Guid ReferenceId { get; set; }

        public CredentialAction Action { get; set; }

        public string RenewalStatus { get; set; }
    }
}
