/*
 * An actor described only by its display text.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Shared
{
    public class Actor
    {
        public string display { get; set; }
    }
}
