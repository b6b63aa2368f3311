/*
 * Request body for a vehicle search: the primary constructor takes the VIN and plate number and
 * copies them into settable properties that serialize as "vinNumber" and "licensePlateNumber".
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search;

public class IntellectualTechnologySearchRequestDto(string vin, string licensePlateNumber)
{
    [JsonPropertyName("vinNumber")]
    public string VIN { get; set; } = vin;

    [JsonPropertyName("licensePlateNumber")]
    public string LicensePlateNumber { get; set; } = licensePlateNumber;
}
