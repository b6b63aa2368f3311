/*
 * Credential data sent for provisioning; its shape matches CredentialDto but it does not implement
 * ICredentialDto.
 */
namespace GarviRex.Common.Features.Credentials.Domain;

public class ProvisionCredentialDto
{
    public Guid? ReferenceId { get; set; }

    public string Number { get; set; }

    public CredentialType Type { get; set; }

    public Ownership Ownership { get; set; }

    /// <summary>
    /// Starts empty, so callers can add elements to it straight away.
    /// </summary>
    public List<CredentialDataElementDto> Elements { get; set; } = new List<CredentialDataElementDto>();
}
