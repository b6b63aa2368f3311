/*
 * Label that starts at size 17 with FontHelper's regular font; ParagraphLabel inherits these
 * defaults.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Labels
{
    public class RegularLabel : Label
    {
        public RegularLabel()
        {
            FontSize = 17;
            FontFamily = FontHelper.SanFransiscoProRegular;
        }
    }
}
