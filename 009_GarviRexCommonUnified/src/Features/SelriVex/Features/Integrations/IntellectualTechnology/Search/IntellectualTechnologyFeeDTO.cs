/*
 * Maps the fee section of a vehicle search result. Every amount is kept as the string the service
 * sends, so no arithmetic or currency parsing happens here, and TotalFees is not computed from the
 * other fields.
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search;

public class IntellectualTechnologyFeeDto
{
    [JsonPropertyName("licenseFee")]
    public string LicenseFee { get; set; }

    [JsonPropertyName("towFee")]
    public string TowFee { get; set; }

    [JsonPropertyName("transferFee")]
    public string TransferFee { get; set; }

    [JsonPropertyName("netLicenseFees")]
    public string NetLicenseFees { get; set; }

    [JsonPropertyName("parFee")]
    public string ParFee { get; set; }

    [JsonPropertyName("mortgageFee")]
    public string MortgageFee { get; set; }

    [JsonPropertyName("miscFees")]
    public string MiscFees { get; set; }

    [JsonPropertyName("titleFee")]
    public string TitleFee { get; set; }

    [JsonPropertyName("titleHandFee")]
    public string TitleHandFee { get; set; }

    [JsonPropertyName("specialFees")]
    public string SpecialFees { get; set; }

    [JsonPropertyName("psciccFee")]
    public string PsciccFee { get; set; }

    [JsonPropertyName("saveFeeApp")]
    public string SaveFeeApp { get; set; }

    /// <summary>
    /// Typed as object, so System.Text.Json keeps whatever JSON value arrives (string, number, null
    /// or object) as a JsonElement instead of failing on a type mismatch.
    /// </summary>
    [JsonPropertyName("titleExpFee")]
    public object TitleExpFee { get; set; }

    [JsonPropertyName("licenseFeePenalty")]
    public string LicenseFeePenalty { get; set; }

    [JsonPropertyName("licensePenaltyCreditApp")]
    public string LicensePenaltyCreditApp { get; set; }

    [JsonPropertyName("totalFees")]
    public string TotalFees { get; set; }
}
