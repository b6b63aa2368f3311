/*
 * A label that loads its XAML and then sets its font family in code, so this font replaces any
 * font set in the XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    public partial class WarningLabel : Label
    {
        public WarningLabel()
        {
            InitializeComponent();
            
            FontFamily = Resource.Helpers.FontHelper.SanFransiscoProRegular;
        }
    }
}
