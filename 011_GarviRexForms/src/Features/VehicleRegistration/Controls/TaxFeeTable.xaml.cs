/*
 * Code-behind for a content view whose layout comes entirely from its XAML, compiled at build
 * time.
 */
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VehicleRegistration.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TaxFeeTable : ContentView
    {
        public TaxFeeTable()
        {
            // Creates the elements declared in the paired XAML; they are unset until this runs.
            InitializeComponent();
        }
    }
}
