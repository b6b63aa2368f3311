/*
 * A Xamarin.Forms content view whose constructor builds its layout from its XAML markup.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Redesign.Views
{
    public partial class LicenseAddressTable : ContentView
    {
        public LicenseAddressTable()
        {
            InitializeComponent();
        }
    }
}
