/*
 * Subclass of the stock Xamarin.Forms Label, not RegularLabel, configured by its
 * build-time-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmartHyperlinkLabel : Label
    {
        public SmartHyperlinkLabel()
        {
            InitializeComponent();
        }
    }
}
