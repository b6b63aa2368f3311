/*
 * Login request: customer id, sportsman id, driver license number and destination.
 */
namespace GarviRex.Common.Features.Integrations.Wildlife
{
    public class WildlifeLoginRequestDto
    {
        public int CustomerId { get; set; }
        public string SportsmanId { get; set; }
        public string DriversLicenseNumber { get; set; }
        public string Destination { get; set; }
    }
}
