/*
 * Maps vehicle details from a JSON payload onto properties. Several C# names differ from their
 * JSON keys, such as Color from vehicleColor and ExpirationDate from registrationExpiryDate.
 */
using System.Text.Json.Serialization;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search
{
	public class IntellectualTechnologyVehicleDto
    {
        [JsonPropertyName("vehicleUse")]
        public string VehicleUse { get; set; }

        [JsonPropertyName("bodyStyle")]
        public string BodyStyle { get; set; }

        [JsonPropertyName("odometer")]
        public string Odometer { get; set; }

        [JsonPropertyName("vehicleColor")]
        public string Color { get; set; }

        [JsonPropertyName("purchaseDate")]
        public string PurchaseDate { get; set; }

        [JsonPropertyName("vehicleRebate")]
        public string Rebate { get; set; }

        [JsonPropertyName("vehicleYear")]
        public string Year { get; set; }

        [JsonPropertyName("newOrUsed")]
        public string NewOrUsed { get; set; }

        [JsonPropertyName("plateNumber")]
        public string LicensePlateNumber { get; set; }

        [JsonPropertyName("registrationExpiryDate")]
        public string ExpirationDate { get; set; }

        [JsonPropertyName("vehicleModelWeight")]
        public string Weight { get; set; }

        [JsonPropertyName("vehicleMake")]
        public string Make { get; set; }

        [JsonPropertyName("vehicleSP")]
        public string VehicleSP { get; set; }

        /// <summary>
        /// The key is "Vin" with a capital V, unlike the camel-case keys around it. Under default
        /// case-sensitive matching, a "vin" key would leave VIN null.
        /// </summary>
        [JsonPropertyName("Vin")]
        public string VIN { get; set; }

        /// <summary>
        /// This is the only non-string property, so it needs a JSON number: a missing key leaves 0,
        /// and a quoted year or null fails under default options. Nothing here derives it from
        /// ExpirationDate.
        /// </summary>
        [JsonPropertyName("expirationYear")]
        public int ExpirationYear { get; set; }
    }
}
