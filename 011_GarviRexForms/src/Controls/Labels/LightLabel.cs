/*
 * Label whose constructor applies FontHelper's light font and leaves every other property at the
 * Label default.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Labels
{
    public class LightLabel : Label
    {
        public LightLabel()
        {
            FontFamily = FontHelper.SanFransiscoProLight;
        }
    }
}
