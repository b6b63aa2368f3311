/*
 * Provides a font size based on screen width and platform-specific font family strings for the SF
 * Pro Text faces. Each font property checks the runtime platform on every read: Android gets the
 * bundled file name, a '#' and the face name, and every other platform gets the plain face name.
 */
using GarviRex.Forms.Configuration;
using Xamarin.Forms;

namespace GarviRex.Forms.Helpers
{
    public static class FontHelper
    {
        /// <summary>
        /// Phones take 6% of the screen width, and tablets halve the width and then take 10%, which
        /// is 5% of the full width; the result is truncated toward zero. For example, a width of
        /// 400 gives 24 on a phone, and a width of 1000 on a tablet gives 500, then 50.
        /// </summary>
        public static int DynamicFontSize()
        {
            var deviceWidth = App.ScreenWidth;

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                deviceWidth /= 2;

                return (int)(deviceWidth * 0.1);
            }

            return (int)(deviceWidth * 0.06);
        }


        public static string SanFransiscoProLight
        {
            get
            {
                // The part before '#' is the font file bundled with the app and the part after it
                // is the face name inside that file; both must match the asset exactly, or the
                // font is not found.
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "SF-Pro-Text-Light.otf#SFProText-Light";
                }

                return "SFProText-Light";
            }
        }

        public static string SanFransiscoProLightItalic
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "SF-Pro-Text-LightItalic.otf#SFProText-LightItalic";
                }

                return "SFProText-LightItalic";
            }
        }

        public static string SanFransiscoProRegular
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "SF-Pro-Text-Regular.otf#SFProText-Regular";
                }

                return "SFProText-Regular";
            }
        }

        /// <summary>
        /// The Android file name says RegularItalic, but both branches use the face name
        /// SFProText-Italic, so renaming this face means changing both strings.
        /// </summary>
        public static string SanFransiscoProRegularItalic
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "SF-Pro-Text-RegularItalic.otf#SFProText-Italic";
                }

                return "SFProText-Italic";
            }
        }

        public static string SanFransiscoProMedium
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "SF-Pro-Text-Medium.otf#SFProText-Medium";
                }

                return "SFProText-Medium";
            }
        }

        public static string SanFransiscoProMediumItalic
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "SF-Pro-Text-MediumItalic.otf#SFProText-MediumItalic";
                }

                return "SFProText-MediumItalic";
            }
        }

        public static string SanFransiscoProBold
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "SF-Pro-Text-Bold.otf#SFProText-Bold";
                }

                return "SFProText-Bold";
            }
        }

        public static string SanFransiscoProHeavy
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "SF-Pro-Text-Heavy.otf#SFProText-Heavy";
                }

                return "SFProText-Heavy";
            }
        }
    }
}
