/*
 * Maps the branch section of a vehicle search result from JSON. It holds the branch and operator
 * identifiers, the reprint operator identifier and a queue name, all kept as unparsed strings.
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search;

public class IntellectualTechnologyBranchDto
{
    [JsonPropertyName("branchID")]
    public string BranchId { get; set; }

    [JsonPropertyName("operatorID")]
    public string OperatorId { get; set; }

    [JsonPropertyName("reprintOperatorID")]
    public string ReprintOperatorId { get; set; }

    [JsonPropertyName("queueName")]
    public string QueueName { get; set; }
}
