/*
 * Holds a vehicle's year, make, model, color, body and weight, all as strings, so Year and Weight
 * are never parsed into numbers here.
 */
namespace GarviRex.Common.Unified.Features.SelriVex.Domain
{
    public class VehicleRegistrationDescription
    {
        public string Year { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Color { get; set; }
        public string Body { get; set; }
        public string Weight { get; set; }
    }
}
