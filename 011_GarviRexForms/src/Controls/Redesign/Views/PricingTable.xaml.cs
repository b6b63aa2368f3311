/*
 * Xamarin.Forms content view whose layout is defined in its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Redesign.Views
{
    public partial class PricingTable : ContentView
    {
        public PricingTable()
        {
            // Builds the XAML-declared children, so they exist only after this call.
            InitializeComponent();
        }
    }
}
