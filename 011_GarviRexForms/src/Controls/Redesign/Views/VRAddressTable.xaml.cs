/*
 * Xamarin.Forms view whose content is defined in its paired XAML.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Redesign.Views
{
    public partial class VRAddressTable : ContentView
    {
        public VRAddressTable()
        {
            // Loads the XAML-declared layout; leaving it out leaves the view empty.
            InitializeComponent();
        }
    }
}
