/*
 * Maps the lien section of a vehicle search result, with room for up to two lienholders. The
 * unsuffixed properties describe the first and the properties ending in 2 describe the second.
 * Amounts and dates stay as raw strings.
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search;

public class IntellectualTechnologyLienDto
{
    [JsonPropertyName("lienHolder")]
    public string Holder { get; set; }

    [JsonPropertyName("lienDate")]
    public string Date { get; set; }

    [JsonPropertyName("lienHolderAddress")]
    public string HolderAddress { get; set; }

    [JsonPropertyName("lienAmount")]
    public string Amount { get; set; }

    [JsonPropertyName("lienHolderCityState")]
    public string HolderCityState { get; set; }

    [JsonPropertyName("lienHolderZip")]
    public string HolderZip { get; set; }

    /// <summary>
    /// Second lienholder; these fields mirror the first set and stay null when the JSON has no such
    /// keys.
    /// </summary>
    [JsonPropertyName("lienHolder2")]
    public string Holder2 { get; set; }

    [JsonPropertyName("lienDate2")]
    public string Date2 { get; set; }

    [JsonPropertyName("lienHolderAddress2")]
    public string HolderAddress2 { get; set; }

    [JsonPropertyName("lienAmount2")]
    public string Amount2 { get; set; }

    [JsonPropertyName("lienHolderCityState2")]
    public string HolderCityState2 { get; set; }

    [JsonPropertyName("lienHolderZip2")]
    public string HolderZip2 { get; set; }
}
