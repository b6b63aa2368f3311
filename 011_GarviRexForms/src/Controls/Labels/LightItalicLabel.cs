/*
 * Label whose constructor applies FontHelper's light italic font and leaves every other property
 * at the Label default.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Labels
{
    public class LightItalicLabel : Label
    {
        public LightItalicLabel()
        {
            FontFamily = FontHelper.SanFransiscoProLightItalic;
        }
    }
}
