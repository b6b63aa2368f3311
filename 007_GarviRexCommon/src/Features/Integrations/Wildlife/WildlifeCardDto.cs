/*
 * One customer's wildlife card: ids, names, a duck stamp flag, hunter certification, a
 * DateTimeOffset birth date and credential categories. It inherits IsRevoked, as each category
 * does.
 */
using System;
using System.Collections.Generic;

namespace GarviRex.Common.Features.Integrations.Wildlife
{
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
        public List<WildlifeCategoryDto> Categories { get; set; }
    }
}
