/*
 * Base for the wildlife DTOs, giving each a revoked flag.
 */
namespace GarviRex.Common.Features.Integrations.Wildlife
{
    public class WildlifeEntityDto
    {
        public bool IsRevoked { get; set; }
    }
}
