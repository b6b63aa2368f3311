/*
 * Supplies platform-dependent text settings: a font size scaled from the screen width stored on
 * App, and the SF Pro Text font names for each weight in the form each platform expects.
 */
using GarviRex.Forms.Configuration;
using Xamarin.Forms;

namespace GarviRex.Forms.Resource.Helpers
{
    public static class FontHelper
    {
        /// <summary>
        /// On tablets the width is halved and 10% of that is taken, which is 5% of the full width;
        /// phones and other idioms get 6%. The cast to int truncates. For a width of 800, a tablet
        /// gets 400 * 0.1 = 40 and a phone gets 800 * 0.06 = 48. The width is read on each call.
        /// </summary>
        public static int DynamicFontSize()
        {
            var width = App.ScreenWidth;

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                width = width / 2;
                return (int)((double)width * .1);
            }
            else
            {
                return (int)((double)width * .06);
            }
        }
        /// <summary>
        /// On Android the value is the font file name, then "#", then the font's name, which
        /// Xamarin.Forms uses to find a bundled font file. Every other platform gets the font name
        /// alone. Each property below repeats this pattern and recomputes its value on every get.
        /// </summary>
        public static string SanFransiscoProLight 
        { 
            get { 
                return Device.RuntimePlatform == "Android" ? "SF-Pro-Text-Light.otf#SFProText-Light" : "SFProText-Light"; 
            } 
        }
        public static string SanFransiscoProLightItalic 
        { 
            get { 
                return Device.RuntimePlatform == "Android" ? "SF-Pro-Text-LightItalic.otf#SFProText-LightItalic" : "SFProText-LightItalic"; 
            } 
        }
        public static string SanFransiscoProRegular 
        { 
            get { 
                return Device.RuntimePlatform == "Android" ? "SF-Pro-Text-Regular.otf#SFProText-Regular" : "SFProText-Regular"; 
            } 
        }
        public static string SanFransiscoProRegularItalic 
        { 
            get { 
                // The font name here is SFProText-Italic, not SFProText-RegularItalic, even though
                // the file name says RegularItalic. The part after "#" follows the font's name,
                // not its file name.
                return Device.RuntimePlatform == "Android" ? "SF-Pro-Text-RegularItalic.otf#SFProText-Italic" : "SFProText-Italic"; 
            } 
        }
        public static string SanFransiscoProMedium 
        { 
            get { 
                return Device.RuntimePlatform == "Android" ? "SF-Pro-Text-Medium.otf#SFProText-Medium" : "SFProText-Medium"; 
            } 
        }
        public static string SanFransiscoProMediumItalic 
        { 
            get { 
                return Device.RuntimePlatform == "Android" ? "SF-Pro-Text-MediumItalic.otf#SFProText-MediumItalic" : "SFProText-MediumItalic"; 
            } 
        }
        public static string SanFransiscoProBold 
        { 
            get { 
                return Device.RuntimePlatform == "Android" ? "SF-Pro-Text-Bold.otf#SFProText-Bold" : "SFProText-Bold"; 
            } 
        }
        public static string SanFransiscoProHeavy 
        { 
            get { 
                return Device.RuntimePlatform == "Android" ? "SF-Pro-Text-Heavy.otf#SFProText-Heavy" : "SFProText-Heavy"; 
            } 
        }
    }
}
