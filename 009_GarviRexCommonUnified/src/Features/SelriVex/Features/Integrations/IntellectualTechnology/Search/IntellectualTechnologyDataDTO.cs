/*
 * Top-level payload of a vehicle search result, deserialized with System.Text.Json: the VIN plus
 * one nested object per JSON section, each mapped by its own DTO. The JSON keys differ from the
 * property names (for example "personalData" fills Owner), so the attributes, not the C# names,
 * decide what binds. Any section missing from the JSON stays null.
 */
using System.Text.Json.Serialization;
using GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Token;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search;

public class IntellectualTechnologyDataDto
{
    [JsonPropertyName("vin")]
    public string VIN { get; set; }

    [JsonPropertyName("vehicleData")]
    public IntellectualTechnologyVehicleDto Vehicle { get; set; }

    [JsonPropertyName("feeData")]
    public IntellectualTechnologyFeeDto Fee { get; set; }

    [JsonPropertyName("transactionInfo")]
    public IntellectualTechnologyTransactionInfoDto TransactionInfo { get; set; }

    [JsonPropertyName("branchData")]
    public IntellectualTechnologyBranchDto Branch { get; set; }

    [JsonPropertyName("batchData")]
    public IntellectualTechnologyBatchDto Batch { get; set; }

    [JsonPropertyName("taxData")]
    public IntellectualTechnologyTaxDto Tax { get; set; }

    [JsonPropertyName("lienData")]
    public IntellectualTechnologyLienDto Lien { get; set; }

    [JsonPropertyName("personalData")]
    public IntellectualTechnologyOwnerDto Owner { get; set; }
}
