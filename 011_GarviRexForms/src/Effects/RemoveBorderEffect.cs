/*
 * Routing effect with no settings, resolved by the name GarviRex.RemoveBorderEffect.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Effects
{
    public class RemoveBorderEffect : RoutingEffect
    {
        public RemoveBorderEffect() : base($"GarviRex.{nameof(RemoveBorderEffect)}")
        {
        }
    }
}
