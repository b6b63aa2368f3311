/*
 * RegularLabel subclass whose settings live in its paired XAML, which is compiled when the project
 * builds.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScalingSmallLabel : RegularLabel
    {
        public ScalingSmallLabel()
        {
            InitializeComponent();
        }
    }
}
