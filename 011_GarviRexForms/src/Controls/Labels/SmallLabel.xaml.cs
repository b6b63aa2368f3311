/*
 * RegularLabel subclass defined by paired XAML; the constructor applies that markup when the label
 * is created.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmallLabel : RegularLabel
    {
        public SmallLabel()
        {
            InitializeComponent();
        }
    }
}
