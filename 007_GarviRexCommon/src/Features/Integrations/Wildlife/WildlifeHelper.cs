/*
 * Flattens a validated wildlife card query into one list of credentials, tagging each with its
 * category name.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Features.Integrations.Wildlife
{
    public static class WildlifeHelper
    {
        public static List<WildlifeCredentialListItemDto> GetListItems(ValidatedQueryResult<WildlifeCardDto> dto)
        {
            // A null result, a null card, or null or empty categories returns null rather than an
            // empty list.
            if (!(dto?.Result?.Categories?.Any() ?? false))
            {
                return default(List<WildlifeCredentialListItemDto>);
            }

            // Order follows categories, then credentials: counts of 3 and 1 give 4 items.
            return dto.Result.Categories.SelectMany(x => x.Credentials.Select(z => new WildlifeCredentialListItemDto
            {
                CategoryName = x.Name,
                Name = z.Name,
                Description = z.Description,
                Status = z.Status,
                Number = z.Number,
                State = z.State,
                StartDate = z.StartDate,
                EndDate = z.EndDate
            })).ToList();
        }
    }
}
