/*
 * A Label subclass for large headings that loads its XAML, then applies the bold font.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LargeHeaderLabel : Label
    {
        public LargeHeaderLabel()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the bold font replaces any font family set in
            // XAML.
            FontFamily = FontHelper.SanFransiscoProBold;
        }
    }
}
