/*
 * Short form of a credential for lists, with a required reference id.
 */
namespace GarviRex.Common.Features.Credentials.Domain;

public class CredentialListItemDto
{
    public Guid ReferenceId { get; set; }

    public string Number { get; set; }

    public CredentialType Type { get; set; }
}
