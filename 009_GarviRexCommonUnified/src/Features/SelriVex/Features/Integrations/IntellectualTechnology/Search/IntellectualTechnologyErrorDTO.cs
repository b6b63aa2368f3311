/*
 * One entry of a search response's errors array; the response DTO compares Type with "NotFound" to
 * detect a missing vehicle.
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search;

public class IntellectualTechnologyErrorDto
{
    [JsonPropertyName("errorType")]
    public string Type { get; set; }

    [JsonPropertyName("errorMessage")]
    public string Message { get; set; }
}
