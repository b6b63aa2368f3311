/*
 * Label that loads its XAML and then applies FontHelper's regular font.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LinkLabel : Label
    {
        public LinkLabel()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so it replaces any FontFamily the XAML sets.
            FontFamily = FontHelper.SanFransiscoProRegular;
        }
    }
}
