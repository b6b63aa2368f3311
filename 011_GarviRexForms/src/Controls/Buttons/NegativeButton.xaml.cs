/*
 * A Xamarin.Forms button that takes its font from FontHelper when constructed and dims itself
 * whenever it is disabled.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Buttons
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NegativeButton : Button
    {
        public NegativeButton()
        {
            InitializeComponent();
            this.PropertyChanged += ButtonPropertyChanged;

            this.FontFamily = FontHelper.SanFransiscoProRegular;
        }

        private void ButtonPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // PropertyChanged fires for every property, so this filter leaves Opacity alone except
            // on IsEnabled changes: disabled draws at 0.5, enabled at 1.
            if (e.PropertyName == nameof(this.IsEnabled))
            {
                this.Opacity = this.IsEnabled ? 1 : 0.5;
            }
        }
    }
}
