/*
 * Top-level search response made of the data, render and errors sections, plus two helpers that
 * inspect the errors list. A null or empty errors list counts as no error, which lets callers
 * branch on the error state before reading Data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search;

public class IntellectualTechnologySearchResponseDto
{
    private const string StrNotFound = "NotFound";

    [JsonPropertyName("data")]
    public IntellectualTechnologyDataDto Data { get; set; }

    [JsonPropertyName("render")]
    public IntellectualTechnologyRenderDto Render { get; set; }

    [JsonPropertyName("errors")]
    public List<IntellectualTechnologyErrorDto> Errors { get; set; }

    public bool HasErrors()
    {
        return Errors != null && Errors.Any();
    }

    /// <summary>
    /// Equals is ordinal and case-sensitive here, so only an entry whose type is exactly "NotFound"
    /// matches; other errors make HasErrors true but NotFound false.
    /// </summary>
    public bool NotFound()
    {
        return Errors != null && Errors.Any(x => x.Type.Equals(StrNotFound));
    }
}
