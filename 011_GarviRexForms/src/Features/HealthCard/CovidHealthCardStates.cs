/*
 * Two property bags marked obsolete: a JWS string with an optional UTC update time, and a
 * vaccination date with a license number.
 */
using System;

namespace GarviRex.Forms.Features.HealthCard;

[Obsolete("Should only be used to migrate users to new credential workflow.")]
public class CovidHealthCardState
{
    public string Jws { get; set; }

    public DateTime? LastUpdateDateUtc { get; set; }
}

[Obsolete]
public class CovidStatusState
{
    public DateTime VaccinationDate { get; set; }

    public string LicenseNumber { get; set; }
}
