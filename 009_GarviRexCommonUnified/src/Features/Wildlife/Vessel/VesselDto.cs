/*
 * One vessel's identifiers as strings: the vessel number, plus license and registration numbers
 * each paired with a status string.
 */
namespace GarviRex.Common.Unified.Features.Wildlife.Vessel
{
    public class VesselDto
    {
        public string VesselNumber { get; set; }
        public string VesselLicenseNumber { get; set; }
        public string VesselLicenseStatus { get; set; }
        public string VesselRegistrationNumber { get; set; }
        public string VesselRegistrationStatus { get; set; }
    }
}
