/*
 * Request payload that names which credential type to list, with an optional flag to override the
 * cache.
 */
namespace GarviRex.Common.Unified.Features.Credentials.Network
{
	public class CredentialListRequestDto : ICredentialRequest
	{
		public CredentialListRequestDto(CredentialType type)
		{
			Type = type;
		}
		public CredentialType Type { get; set; }
		public bool? OverrideCache { get; set; }
	}
}
