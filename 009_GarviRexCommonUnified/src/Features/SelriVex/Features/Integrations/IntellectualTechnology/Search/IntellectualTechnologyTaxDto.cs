/*
 * Maps the tax section of a JSON payload onto properties, each bound to its key by
 * JsonPropertyName. Every value, whether a date, an amount or a code, is kept as a string. No
 * parsing, rounding or checking happens here, so callers convert values themselves.
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search
{
	/// <summary>
	/// With default System.Text.Json options, keys match case-sensitively, and a missing key leaves
	/// its property null. A string property accepts only a JSON string or null, so a bare JSON
	/// number in any of these fields fails deserialization.
	/// </summary>
	public class IntellectualTechnologyTaxDto
	{
        [JsonPropertyName("taxDate")]
        public string TaxDate { get; set; }

        [JsonPropertyName("taxableValueApp")]
        public string TaxableValueApp { get; set; }
        
        [JsonPropertyName("tradeInValueApp")]
        public string TradeInValueApp { get; set; }
        
        [JsonPropertyName("salesUseTax")]
        public string SalesUseTax { get; set; }
        
        [JsonPropertyName("pmSalesTax")]
        public string PmSalesTax { get; set; }
        
        [JsonPropertyName("wheelChairLift")]
        public string WheelChairLift { get; set; }
        
        [JsonPropertyName("taxPenalty")]
        public string TaxPenalty { get; set; }
        
        [JsonPropertyName("pmTaxPenalty")]
        public string PmTaxPenalty { get; set; }
        
        [JsonPropertyName("taxableValManuf")]
        public string TaxableValManuf { get; set; }
        
        [JsonPropertyName("pmTaxCreditApp")]
        public string PmTaxCreditApp { get; set; }
        
        [JsonPropertyName("taxCreditApp")]
        public string TaxCreditApp { get; set; }
        
        [JsonPropertyName("taxPenaltyCreditApp")]
        public string TaxPenaltyCreditApp { get; set; }
        
        [JsonPropertyName("pmPenCr")]
        public string PmPenCr { get; set; }
        
        [JsonPropertyName("vendorsComp")]
        public string VendorsComp { get; set; }
        
        [JsonPropertyName("pmVendorsComp")]
        public string PmVendorsComp { get; set; }
        
        [JsonPropertyName("netStTax")]
        public string NetStTax { get; set; }
        
        [JsonPropertyName("netPmTax")]
        public string NetPmTax { get; set; }
        
        [JsonPropertyName("recoveryDistTax")]
        public string RecoveryDistTax { get; set; }
        
        [JsonPropertyName("tourismTax")]
        public string TourismTax { get; set; }
        
        [JsonPropertyName("noTaxCode")]
        public string NoTaxCode { get; set; }
        
        [JsonPropertyName("taxInterest")]
        public string TaxInterest { get; set; }
        
        [JsonPropertyName("pmInterest")]
        public string PmInterest { get; set; }
        
        /// <summary>
        /// TotalTaxes is read as sent, and nothing here checks that it agrees with the separate
        /// amounts above it.
        /// </summary>
        [JsonPropertyName("totalTaxes")]
        public string TotalTaxes { get; set; }
    }
}
