/*
 * A performer that wraps an Actor holding display text.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Shared
{
    public class Performer
    {
        public Actor actor { get; set; }
    }
}
