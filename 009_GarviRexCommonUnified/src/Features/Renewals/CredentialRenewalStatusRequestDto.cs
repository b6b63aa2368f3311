using System;
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Network;

namespace GarviRex.Common.Unified.Features.Renewals
{
    /// <summary>
    /// Request to look for any invalidations of a pending credential
    /// </summary>
    public class CredentialRenewalStatusRequestDto : ICredentialRequest
    {
        /// <summary>
        /// Credential type
        /// </summary>
        public CredentialType Type { get; set; }
        /// <summary>
        /// Announcement reference ids of a pending credential
        /// </summary>
        public List<Guid> ReferenceIds { get; set; }
        
        /// <summary>
        /// Used to force the system to not use credential caching
        /// </summary>
        public bool? OverrideCache { get; set; }
    }
}
