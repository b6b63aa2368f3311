/*
 * Holds the default colors, sizes and texts for the facial scan screens, grouped by screen area in
 * nested static classes. Colors come from the statically imported Colors helpers and from
 * DesignSystem. The color and text members are public static fields that are not readonly, so code
 * can replace them at run time. The image name and frame sizes are constants and are fixed at
 * compile time.
 */
using static GarviRex.Forms.Resource.Helpers.Colors;

namespace GarviRex.Forms.Features.FaceTec
{
    public static class FaceTecDefaultTheme
    {
        /// <summary>
        /// Overlay settings: the name of the bottom logo image and a white background.
        /// </summary>
        public static class Overlay
        {
            public const string Image = "facetec_bottom_logo";
            public static Xamarin.Forms.Color Background = White;
        }

        /// <summary>
        /// Feedback bar: white text on a light blue background.
        /// </summary>
        public static class Feedback
        {
            public static Xamarin.Forms.Color Text = White;
            public static Xamarin.Forms.Color Background = LightBlue;
        }

        /// <summary>
        /// Frame styling: no elevation, a blue border of width 2 and corner radius 6, on a white
        /// background.
        /// </summary>
        public static class Frame
        {
            public const int Elevation = 0;
            public const int BorderWidth = 2;
            public const int CornerRadius = 6;
            public static Xamarin.Forms.Color Border = Blue;
            public static Xamarin.Forms.Color Background = White;
        }

        /// <summary>
        /// The oval outline and both progress colors use the same blue.
        /// </summary>
        public static class Oval
        {
            public static Xamarin.Forms.Color Stroke = Blue;
            public static Xamarin.Forms.Color ProgressOne = Blue;
            public static Xamarin.Forms.Color ProgressTwo = Blue;
        }

        /// <summary>
        /// Result screen colors, mostly from DesignSystem; the animation draws white on jade.
        /// </summary>
        public static class ResultScreen
        {
            public static Xamarin.Forms.Color Background = White;
            public static Xamarin.Forms.Color Foreground = DesignSystem.CelticBlue;
            public static Xamarin.Forms.Color UploadProgress = DesignSystem.BlueGray;
            public static Xamarin.Forms.Color ActivityIndicator = DesignSystem.CelticBlue;
            public static Xamarin.Forms.Color AnimationForeground = White;
            public static Xamarin.Forms.Color AnimationBackground = DesignSystem.Jade;
        }

        /// <summary>
        /// Guidance and retry screen settings; apart from the overlay image name, RetryHeaderText
        /// is the only text in this theme.
        /// </summary>
        public static class Guidance
        {
            public static Xamarin.Forms.Color Header = DesignSystem.Black;
            public static Xamarin.Forms.Color Subtext = DesignSystem.BlueGray;
            public static string RetryHeaderText = "Let's try again";
            public static Xamarin.Forms.Color Foreground = DesignSystem.CelticBlue;
            public static Xamarin.Forms.Color Background = White;
            public static Xamarin.Forms.Color RetryOvalStroke = DesignSystem.CelticBlue;
            public static Xamarin.Forms.Color RetryImageBorder = DesignSystem.CelticBlue;
            /// <summary>
            /// Button text is white in all three states, so only the background color distinguishes
            /// normal, disabled and highlighted buttons.
            /// </summary>
            public static Xamarin.Forms.Color ButtonTextNormal = White;
            public static Xamarin.Forms.Color ButtonTextDisabled =  White;
            public static Xamarin.Forms.Color ButtonTextHighlight =  White;
            public static Xamarin.Forms.Color ButtonBackgroundNormal = LightBlue;
            public static Xamarin.Forms.Color ButtonBackgroundDisabled = FadedBlue;
            public static Xamarin.Forms.Color ButtonBackgroundHighlight = DarkBlue;
        }

        /// <summary>
        /// ID scan screens reuse the Guidance button palette; the capture and review screens both
        /// use white backgrounds and light blue text backgrounds.
        /// </summary>
        public static class IdScan
        {
            public static Xamarin.Forms.Color ButtonBackgroundNormal = LightBlue;
            public static Xamarin.Forms.Color ButtonBackgroundDisabled = FadedBlue;
            public static Xamarin.Forms.Color ButtonBackgroundHighlight = DarkBlue;
            public static Xamarin.Forms.Color ButtonTextNormal = White;
            public static Xamarin.Forms.Color ButtonTextDisabled = White;
            public static Xamarin.Forms.Color ButtonTextHighlight =White;
            public static Xamarin.Forms.Color CaptureFrameStroke =Blue;
            public static Xamarin.Forms.Color CaptureScreenBackground =White;
            public static Xamarin.Forms.Color CaptureScreenForeground = White;
            public static Xamarin.Forms.Color CaptureScreenTextBackground = LightBlue;
            public static Xamarin.Forms.Color ReviewScreenBackground =White;
            public static Xamarin.Forms.Color ReviewScreenForeground = White;
            public static Xamarin.Forms.Color ReviewScreenTextBackground = LightBlue;
            public static Xamarin.Forms.Color SelectionScreenForeground = Blue;
            public static Xamarin.Forms.Color SelectionScreenBackground = White;
        }
    }
}
