/*
 * Maps the batch section of a vehicle search result from JSON, keeping the batch identifier and
 * its sequence number as raw strings.
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search;

public class IntellectualTechnologyBatchDto
{
    [JsonPropertyName("batchID")]
    public string BatchId { get; set; }

    [JsonPropertyName("sequenceNumber")]
    public string SequenceNumber { get; set; }
}
