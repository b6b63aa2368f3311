using System;

namespace GarviRex.Common.Unified.Features.Wildlife;

/// <summary>
/// One licence, tag or other credential within a category; optional fields are null when the
/// issuer has none.
/// </summary>
public class WildlifeCredentialDto : WildlifeEntityDto
{
    public WildlifeCredentialType Type { get; set; }

    public string Name { get; set; }

    public string Number { get; set; }

    public string State { get; set; }

    public string Description { get; set; }

    public string Status { get; set; }

    public DateTimeOffset? StartDate { get; set; }

    public DateTimeOffset? EndDate { get; set; }
}
