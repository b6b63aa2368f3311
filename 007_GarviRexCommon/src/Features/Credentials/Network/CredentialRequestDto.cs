/*
 * Identifies one credential by reference id and type; the constructor sets both.
 */
using GarviRex.Common.Features.Credentials.Domain;

namespace GarviRex.Common.Features.Credentials.Network;

public class CredentialRequestDto
{
    public CredentialRequestDto(Guid referenceId, CredentialType type)
    {
        ReferenceId = referenceId;

        Type = type;
    }

    public Guid ReferenceId { get; set; }

    public CredentialType Type { get; set; }
}
