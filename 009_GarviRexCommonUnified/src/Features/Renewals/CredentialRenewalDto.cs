/*
 * Renewal request naming the credential by reference id and type. OverrideCache is nullable, so a
 * caller can leave it unset instead of choosing true or false.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Network;

namespace GarviRex.Common.Unified.Features.Renewals
{
	public class CredentialRenewalDto : ICredentialRequest, ICredentialRenewalDto
	{
		public Guid ReferenceId { get; set; }
		public CredentialType Type { get; set; }
		public bool? OverrideCache { get; set; }
	}
}
