/*
 * A XAML-compiled MediumLabel subtype whose constructor only loads its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateLabel : MediumLabel
    {
        public DateLabel()
        {
            InitializeComponent();
        }
    }
}
