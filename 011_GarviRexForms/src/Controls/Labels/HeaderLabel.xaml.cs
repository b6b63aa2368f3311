/*
 * A Label subclass that loads its XAML and then applies the medium font.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeaderLabel : Label
    {
        public HeaderLabel()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it overrides any font family the XAML assigns.
            FontFamily = FontHelper.SanFransiscoProMedium;
        }
    }
}
