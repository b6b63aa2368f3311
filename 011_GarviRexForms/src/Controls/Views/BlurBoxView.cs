using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Views
{
    /// <summary>
    /// Box that dims what lies under it (the scanner overlay's top and bottom bands); a platform
    /// renderer may blur it.
    /// </summary>
    public class BlurBoxView : BoxView
    {
    }
}
