/*
 * Login input: customer id, sportsman id, drivers license number and a destination string.
 */
namespace GarviRex.Common.Unified.Features.Wildlife;

public class WildlifeLoginRequestDto
{
    public int CustomerId { get; set; }

    public string SportsmanId { get; set; }

    public string DriversLicenseNumber { get; set; }

    public string Destination { get; set; }
}
