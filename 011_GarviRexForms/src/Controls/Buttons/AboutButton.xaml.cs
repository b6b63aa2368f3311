/*
 * A button whose layout comes from its XAML file, with a bold font set from a shared helper.
 */
using GarviRex.Forms.Services;
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Buttons
{
    public partial class AboutButton : Button
    {
        public AboutButton()
        {
            InitializeComponent();
			// Set after InitializeComponent so it replaces any FontFamily the XAML assigns.
			FontFamily = FontHelper.SanFransiscoProBold;
        }
    }
}
