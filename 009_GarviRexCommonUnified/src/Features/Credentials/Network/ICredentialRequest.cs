/*
 * Requests a credential of a given type. OverrideCache is nullable, so leaving it unset differs
 * from setting it to false.
 */
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Common.Unified.Features.Credentials.Network
{
    public interface ICredentialRequest
    {
        CredentialType Type { get; set; }
        bool? OverrideCache { get; set; }
    }
}
