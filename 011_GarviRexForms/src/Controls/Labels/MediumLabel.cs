/*
 * Label that starts at size 17 with FontHelper's medium font; XAML or callers can still change
 * both after construction.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Labels
{
    public class MediumLabel : Label
    {
        public MediumLabel()
        {
            FontSize = 17;
            FontFamily = FontHelper.SanFransiscoProMedium;
        }
    }
}
