/*
 * Credential request for a dependent search that carries a provisioning payload and a user API key
 * id. Its credential type defaults to LAHealthCard unless set.
 */
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Network;

namespace GarviRex.Common.Unified.Features.HealthCards
{
	public class SearchDependentResponseTypeDto : ICredentialRequest
	{
		public GarviRex.Common.Unified.Features.Credentials.ProvisionCredentialDto Dto { get; set; }
		public int UserApiKeyId { get; set; }
		public bool? OverrideCache { get; set; }
		public CredentialType Type { get; set; } = CredentialType.LAHealthCard;
	}
}
