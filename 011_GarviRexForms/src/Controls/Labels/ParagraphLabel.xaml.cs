/*
 * RegularLabel that loads its XAML; the base constructor sets size 17 and the regular font first,
 * so values in the XAML take precedence.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParagraphLabel : RegularLabel
    {
        public ParagraphLabel()
        {
            InitializeComponent();
        }
    }
}
