/*
 * Base type that gives card and category DTOs a shared IsRevoked flag.
 */
namespace GarviRex.Common.Unified.Features.Wildlife;
public class WildlifeEntityDto
{
    public bool IsRevoked { get; set; }
}
