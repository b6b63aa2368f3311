/*
 * RegularLabel subclass whose settings live in its paired XAML, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScalingMediumLabel : RegularLabel
    {
        public ScalingMediumLabel()
        {
            InitializeComponent();
        }
    }
}
