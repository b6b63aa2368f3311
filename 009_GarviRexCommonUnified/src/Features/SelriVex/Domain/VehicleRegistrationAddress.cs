/*
 * Holds a registration's street, city, state and ZIP code as plain strings with no checks.
 */
namespace GarviRex.Common.Unified.Features.SelriVex.Domain
{
    public class VehicleRegistrationAddress
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
    }
}
