/*
 * Groups vessel lookup results: one customer record plus lists of licenses and vessels.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.Wildlife.Vessel;

public class VesselDetailsDto
{
    public VesselCustomerInformationDto Customer { get; set; }

    public List<VesselLicenseDto> Licenses { get; set; }

    public List<VesselDto> Vessels { get; set; }
}
