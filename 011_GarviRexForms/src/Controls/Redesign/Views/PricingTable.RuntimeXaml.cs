/*
 * Builds this PricingTable's content at runtime by parsing the XAML markup tied to its type.
 */
#nullable enable
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Redesign.Views {
    public partial class PricingTable : ContentView {
        private void __InitComponentRuntime() {
            // Applies the parsed markup to this existing instance; the type argument locates the
            // XAML resource.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(PricingTable));
        }
    }
}
