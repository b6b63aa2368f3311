/*
 * A Label subclass for hint text: it loads its XAML, then applies the regular italic font.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HintLabel : Label
    {
        public HintLabel()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so this font wins over any font family set in
            // XAML.
            FontFamily = FontHelper.SanFransiscoProRegularItalic;
        }
    }
}
