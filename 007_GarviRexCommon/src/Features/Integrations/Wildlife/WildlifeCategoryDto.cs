/*
 * Named group of credentials on a wildlife card; also revocable.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Features.Integrations.Wildlife
{
    public class WildlifeCategoryDto : WildlifeEntityDto
    {
        public string Name { get; set; }
        public List<WildlifeCredentialDto> Credentials { get; set; }
    }
}
