/*
 * One license within vessel details: a numeric license number, its type, a status string and an
 * expiration time.
 */
using System;

namespace GarviRex.Common.Unified.Features.Wildlife.Vessel;

public class VesselLicenseDto
{
    public int LicenseNumber { get; set; }

    public string LicenseType { get; set; }

    public string Status { get; set; }

    public DateTimeOffset ExpirationDate { get; set; }
}
