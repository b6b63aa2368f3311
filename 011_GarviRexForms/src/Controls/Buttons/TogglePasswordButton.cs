/*
 * Image button whose content comes from compiled XAML, which the constructor loads through
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Buttons
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TogglePasswordButton : ImageButton
    {
        public TogglePasswordButton()
        {
            InitializeComponent();
            
        }
    }
}
