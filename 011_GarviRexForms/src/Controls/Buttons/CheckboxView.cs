using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Buttons
{
    /// <summary>
    /// A check box in the app's blue. IsChecked binds two-way, so a tap writes back to the
    /// bound source.
    /// </summary>
    public class CheckboxView : CheckBox
    {
        public CheckboxView()
        {
            Color = Colors.Redesign.Blue;
            VerticalOptions = LayoutOptions.Center;
        }
    }
}
