#nullable enable
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Redesign.Views {
    [XamlFilePath("Controls/Redesign/Views/PricingTable.xaml")]
    public partial class PricingTable : ContentView {
        private void __InitComponentRuntime() {
            // Parses this type's XAML at runtime and builds its child views on this instance.
            Extensions.LoadFromXaml(this, typeof(PricingTable));
        }
    }
}
