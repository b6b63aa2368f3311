/*
 * One named value inside a credential, tagged with the type of the element.
 */
namespace GarviRex.Common.Features.Credentials.Domain;

public class CredentialDataElementDto
{
    /// <summary>
    /// The empty constructor allows creation with object initializers or by code that sets
    /// properties after construction.
    /// </summary>
    public CredentialDataElementDto()
    {

    }

    public CredentialDataElementDto(string name, string value, CredentialDataElementType type)
    {
        Name = name;

        Value = value;

        Type = type;
    }

    public string Name { get; set; }

    public string Value { get; set; }

    public CredentialDataElementType Type { get; set; }
}
