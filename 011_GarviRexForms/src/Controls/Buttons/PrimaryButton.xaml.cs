/*
 * A Xamarin.Forms button that loads its XAML, uses a bold font from FontHelper, and drops to half
 * opacity while disabled.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Buttons
{
    public partial class PrimaryButton : Button
    {
        public PrimaryButton()
        {
            InitializeComponent();
            PropertyChanged += ButtonPropertyChanged;
            FontFamily = FontHelper.SanFransiscoProBold;
        }

        private void ButtonPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsEnabled))
            {
                // Only changes to IsEnabled adjust opacity: 1 when enabled, 0.5 when disabled.
                Opacity = IsEnabled ? 1 : .5;
            }
        }
    }
}
