/*
 * Maps the transactionInfo section of a vehicle search result; it sits in the Token namespace, and
 * the data DTO imports it from there. Almost every field, dates and counts included, arrives as an
 * unparsed string, so any parsing or validation happens in the code that reads them.
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Token;

public class IntellectualTechnologyTransactionInfoDto
{
    /// <summary>
    /// Dates like this one are not converted to DateTime here, so their text format is whatever the
    /// service sends.
    /// </summary>
    [JsonPropertyName("transactionDate")]
    public string TransactionDate { get; set; }

    [JsonPropertyName("asterisk")]
    public string Asterisk { get; set; }

    [JsonPropertyName("noMatchAsterisk")]
    public string NoMatchAsterisk { get; set; }

    [JsonPropertyName("renewalDate")]
    public string RenewalDate { get; set; }

    [JsonPropertyName("domicileCode")]
    public string DomicileCode { get; set; }

    /// <summary>
    /// Identifier fields ending in NR are strings as well, so leading zeros and letters are
    /// preserved.
    /// </summary>
    [JsonPropertyName("driversLicenseNR")]
    public string DriversLicenseNR { get; set; }

    [JsonPropertyName("stickerNR")]
    public string StickerNR { get; set; }

    [JsonPropertyName("licenseCode")]
    public string LicenseCode { get; set; }

    [JsonPropertyName("reconstructedApp")]
    public string ReconstructedApp { get; set; }

    [JsonPropertyName("effectiveDate")]
    public string EffectiveDate { get; set; }

    [JsonPropertyName("licenseCreditApp")]
    public string LicenseCreditApp { get; set; }

    [JsonPropertyName("appEftCode")]
    public string AppEftCode { get; set; }

    [JsonPropertyName("remitCode")]
    public string RemitCode { get; set; }

    [JsonPropertyName("remitApp")]
    public string RemitApp { get; set; }

    [JsonPropertyName("citationDate")]
    public string CitationDate { get; set; }

    [JsonPropertyName("lava")]
    public string Lava { get; set; }

    [JsonPropertyName("lavaVoid")]
    public string LavaVoid { get; set; }

    [JsonPropertyName("resident")]
    public string Resident { get; set; }

    [JsonPropertyName("mortgages")]
    public string Mortgages { get; set; }

    [JsonPropertyName("postageApp")]
    public string PostageApp { get; set; }

    [JsonPropertyName("underProtestMsg")]
    public string UnderProtestMsg { get; set; }

    [JsonPropertyName("dealerCode")]
    public string DealerCode { get; set; }

    [JsonPropertyName("appTypeUse")]
    public string AppTypeUse { get; set; }

    [JsonPropertyName("priorExpirationDate")]
    public string PriorExpirationDate { get; set; }

    [JsonPropertyName("appFlags")]
    public string AppFlags { get; set; }

    [JsonPropertyName("priorTitleNR")]
    public string PriorTitleNR { get; set; }

    [JsonPropertyName("priorState")]
    public string PriorState { get; set; }

    [JsonPropertyName("priorLicenseNR")]
    public string PriorLicenseNR { get; set; }

    [JsonPropertyName("priorRenewDate")]
    public string PriorRenewDate { get; set; }

    [JsonPropertyName("hclhcpMsg")]
    public string HclhcpMsg { get; set; }

    [JsonPropertyName("titleNR")]
    public string TitleNR { get; set; }

    [JsonPropertyName("microfilmNR")]
    public string MicrofilmNR { get; set; }

    [JsonPropertyName("dctPageCount")]
    public string DctPageCount { get; set; }

    [JsonPropertyName("scopeNR")]
    public string ScopeNR { get; set; }

    /// <summary>
    /// TotalCharge is a string like the fee amounts, so summing or comparing charges needs an
    /// explicit parse by the caller.
    /// </summary>
    [JsonPropertyName("totalCharge")]
    public string TotalCharge { get; set; }

    [JsonPropertyName("transType")]
    public string TransType { get; set; }

    [JsonPropertyName("reserve1")]
    public string Reserve1 { get; set; }

    /// <summary>
    /// This is the only non-string field. Under the default converters System.Text.Json needs a
    /// JSON true or false here, and a quoted value such as "true" makes deserialization throw a
    /// JsonException.
    /// </summary>
    [JsonPropertyName("skipPrint")]
    public bool SkipPrint { get; set; }
}
