/*
 * Maps the token endpoint's reply: whether authentication succeeded, the user name, and the bearer
 * token string.
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Token;

public class IntellectualTechnologyTokenResponseDto
{
    [JsonPropertyName("isAuthenticated")]
    public bool IsAuthenticated { get; set; }

    [JsonPropertyName("userName")]
    public string UserName { get; set; }

    [JsonPropertyName("bearerToken")]
    public string BearerToken { get; set; }
}
