/*
 * Label that sets its font family to FontHelper's bold font in its constructor.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Labels
{
    public class BoldLabel : Label
    {
        public BoldLabel()
        {
            FontFamily = FontHelper.SanFransiscoProBold;
        }
    }
}
