/*
 * A customer's wildlife card with identity, duck stamp, hunter certification, birth date, vessel
 * details and categories of credentials; the card and each category inherit IsRevoked from
 * WildlifeEntityDto.
 */
using GarviRex.Common.Unified.Features.Wildlife.Vessel;
using System;
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.Wildlife;

public class WildlifeCardDto : WildlifeEntityDto
{
    public int CustomerId { get; set; }

    public string SportsmanId { get; set; }

    public string FirstName { get; set; }

    public string MiddleName { get; set; }

    public string LastName { get; set; }

    public bool HasDuckStamp { get; set; }

    public string HunterCertification { get; set; }

    public DateTimeOffset BirthDate { get; set; }

    public VesselDetailsDto VesselDetails { get; set; }

    public List<WildlifeCategoryDto> Categories { get; set; }
}
