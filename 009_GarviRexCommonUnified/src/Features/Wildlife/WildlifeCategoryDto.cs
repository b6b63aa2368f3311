/*
 * A named category holding credentials, with IsRevoked inherited from WildlifeEntityDto.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.Wildlife;

public class WildlifeCategoryDto : WildlifeEntityDto
{
    public string Name { get; set; }

    public List<WildlifeCredentialDto> Credentials { get; set; }
}
