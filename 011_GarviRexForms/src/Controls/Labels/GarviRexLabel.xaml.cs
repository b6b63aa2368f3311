/*
 * Label that loads its XAML and then forces FontHelper's regular font.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarviRex.Forms.Resource.Helpers;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GarviRexLabel : Label
    {
        public GarviRexLabel()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so it replaces any FontFamily the XAML sets.
            FontFamily = FontHelper.SanFransiscoProRegular;
        }
    }
}
