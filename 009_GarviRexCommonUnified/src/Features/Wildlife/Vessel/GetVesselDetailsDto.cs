/*
 * Lookup input for vessel details: a drivers license number and a date of birth.
 */
using System;

namespace GarviRex.Common.Unified.Features.Wildlife.Vessel
{
    public class GetVesselDetailsDto
    {
        public string DriversLicenseNumber { get; set; }

        public DateTime DateOfBirth { get; set; }
    }
}
