/*
 * Credential with an optional reference id, a number, a type, an ownership and a list of named
 * elements.
 */
namespace GarviRex.Common.Features.Credentials.Domain;

public class CredentialDto :  ICredentialDto
{
    public Guid? ReferenceId { get; set; }

    public string Number { get; set; }

    public CredentialType Type { get; set; }

    public Ownership Ownership { get; set; }

    /// <summary>
    /// Starts as an empty list, so elements can be added without a null check.
    /// </summary>
    public List<CredentialDataElementDto> Elements { get; set; } = new List<CredentialDataElementDto>();
}
