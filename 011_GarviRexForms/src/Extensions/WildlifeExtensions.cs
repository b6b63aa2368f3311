/*
 * Reports whether a wildlife card has a category named exactly Tags. A null card or null
 * categories return false.
 */
using System.Linq;
using GarviRex.Forms.Features.WildLife;

namespace GarviRex.Forms.Extensions;

public static class WildlifeExtensions
{
    public static bool HasTags(this WildlifeCardState wildlifeCardState)
    {
        return wildlifeCardState?.Categories?.Any(x => x.Name == "Tags") is true;
    }
}
