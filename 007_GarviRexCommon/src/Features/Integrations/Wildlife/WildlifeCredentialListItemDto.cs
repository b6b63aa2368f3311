/*
 * A credential flattened out with its category's name attached.
 */
namespace GarviRex.Common.Features.Integrations.Wildlife
{
    public class WildlifeCredentialListItemDto : WildlifeCredentialDto
    {
        public string CategoryName { get; set; }
    }
}
