/*
 * Lists the reference ids of credentials to clear, all of a single type.
 */
using GarviRex.Common.Features.Credentials.Domain;

namespace GarviRex.Common.Features.Credentials.Network;

public class CredentialsClearDto
{
    public CredentialsClearDto(
        CredentialType type,
        List<Guid> referenceIds)
    {
        Type = type;

        ReferenceIds = referenceIds;
    }

    public CredentialType Type { get; set; }

    public List<Guid> ReferenceIds { get; set; }
}
