/*
 * Maps the owner section of a vehicle search result, which the JSON calls "personalData". It
 * covers a primary owner and a second owner whose properties end in 2. All values, ZIP codes
 * included, remain strings, so leading zeros survive.
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search;

public class IntellectualTechnologyOwnerDto
{
    [JsonPropertyName("ownerName")]
    public string Name { get; set; }

    [JsonPropertyName("ownerNameExt")]
    public string NameExt { get; set; }

    [JsonPropertyName("ownerNameCode")]
    public string NameCode { get; set; }

    /// <summary>
    /// Binds only to the JSON key spelled exactly as in this attribute, not to "cityLimits", so the
    /// attribute has to match what the service sends.
    /// </summary>
    [JsonPropertyName("CctyLimits")]
    public string CityLimits { get; set; }

    [JsonPropertyName("ownerAddress")]
    public string Address { get; set; }

    [JsonPropertyName("ownerCityState")]
    public string CityState { get; set; }

    [JsonPropertyName("ownerZip")]
    public string Zip { get; set; }

    [JsonPropertyName("ownerName2")]
    public string Name2 { get; set; }

    [JsonPropertyName("ownerNameStatus2")]
    public string NameStatus2 { get; set; }

    [JsonPropertyName("ownerNameCode2")]
    public string NameCode2 { get; set; }

    [JsonPropertyName("ownerAddress2")]
    public string Address2 { get; set; }

    [JsonPropertyName("ownerCityState2")]
    public string CityState2 { get; set; }

    [JsonPropertyName("ownerZip2")]
    public string Zip2 { get; set; }
}
