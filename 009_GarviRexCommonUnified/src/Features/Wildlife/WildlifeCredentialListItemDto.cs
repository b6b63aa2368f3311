/*
 * A credential extended with its category's name, for listing it outside a category.
 */
namespace GarviRex.Common.Unified.Features.Wildlife;

public class WildlifeCredentialListItemDto : WildlifeCredentialDto
{
    public string CategoryName { get; set; }
}
