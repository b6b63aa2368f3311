/*
 * Behaves like NegativeButton: on construction it sets its font from FontHelper, and it halves its
 * opacity while disabled.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Buttons
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PositiveButton : Button
    {
        public PositiveButton()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent, so later IsEnabled changes, for
            // example from a binding, switch Opacity between 1 and 0.5.
            this.PropertyChanged += ButtonPropertyChanged;

            this.FontFamily = FontHelper.SanFransiscoProRegular;
        }

        private void ButtonPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(this.IsEnabled))
            {
                this.Opacity = this.IsEnabled ? 1 : 0.5;
            }
        }
    }
}
