/*
 * A request holding only a credential type and an optional cache override, with no field naming a
 * single credential.
 */
using GarviRex.Common.Unified.Features.Credentials.Network;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public class ProvisionAllCredentialsDto : ICredentialRequest
    {
        public CredentialType Type { get; set; }

        public bool? OverrideCache { get; set; }
    }
}
