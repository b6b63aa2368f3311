/*
 * Routing effect named GarviRex.AutofillEffect that carries an autofill content type.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Effects;

public class AutofillEffect : RoutingEffect
{
    public AutofillContentType Type { get; set; }

    public AutofillEffect() : base($"GarviRex.{nameof(AutofillEffect)}")
    {
    }
}
