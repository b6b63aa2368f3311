/*
 * Login body for the token endpoint; the primary constructor copies the user name and password
 * into properties serialized under camel-case names.
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Token;

public class IntellectualTechnologyTokenRequestDto(string userName, string password)
{
    [JsonPropertyName("userName")]
    public string UserName { get; set; } = userName;

    [JsonPropertyName("password")]
    public string Password { get; set; } = password;
}
