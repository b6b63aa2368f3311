/*
 * Builds the Android-side FaceTec customization by copying fonts and colors from the shared
 * FaceTecDefaultTheme onto a fresh SDK customization object. One asset font is loaded once and
 * assigned to every font property. Each Xamarin.Forms color is converted with ToAndroid as it is
 * assigned. The settings are grouped by SDK area: the initial loader, frame, overlay, guidance
 * screens, oval, feedback bar, result screen, watermark and ID scan screens. Nothing is cached, so
 * each call returns a new object.
 */
using Android.Content;
using Android.Graphics;
using GarviRex.Forms.Features.FaceTec;
using Xamarin.Forms.Platform.Android;

namespace GarviRex.Droid.Features.FaceTec
{
    /// <summary>
    /// Stateless holder; all theme values come from FaceTecDefaultTheme or from literals inside
    /// Get.
    /// </summary>
    public static class FaceTecTheme
    {
        /// <summary>
        /// The context is used only to reach its Assets for the font. Because nothing is cached,
        /// every call reloads the typeface and builds a new customization.
        /// </summary>
        public static FaceTecAuth.FaceTecCustomization Get(Context context)
        {

            // Starts from the SDK object's own defaults, so any property not assigned below keeps
            // that default.
            FaceTecAuth.FaceTecCustomization currentCustomization = new FaceTecAuth.FaceTecCustomization();

            // This single typeface object is shared by every font property below. Changing the
            // asset name here changes the fonts on all screens at once.
            Typeface openSansRegularTypeFace = Typeface.CreateFromAsset(context.Assets, "Poppins-Regular.ttf");

            // Customization for the loader between sessions
            currentCustomization.InitialLoadingAnimationCustomization.MessageFont = openSansRegularTypeFace;
            // Uses the guidance Subtext color, so the loader text changes together with the ready
            // and retry screen subtext.
            currentCustomization.InitialLoadingAnimationCustomization.ForegroundColor = FaceTecDefaultTheme.Guidance.Subtext.ToAndroid();

            // Tune the Overall Frame styling
            currentCustomization.FrameCustomization.BorderWidth = 2;
            // Border width and corner radius are fixed literals rather than theme values, so
            // changing them means editing this file, not FaceTecDefaultTheme.
            currentCustomization.FrameCustomization.CornerRadius = 6;
            currentCustomization.FrameCustomization.BorderColor = FaceTecDefaultTheme.Frame.Border.ToAndroid();
            currentCustomization.FrameCustomization.BackgroundColor = FaceTecDefaultTheme.Frame.Background.ToAndroid();

            // Tune the Overlay
            currentCustomization.OverlayCustomization.BrandingImage = Resource.Drawable.facetec_logo;
            // The branding image is an Android drawable resource id, so the logo is chosen per
            // platform rather than by the shared theme.
            currentCustomization.OverlayCustomization.BackgroundColor = FaceTecDefaultTheme.Overlay.Background.ToAndroid();

            // All screens use the same regular font
            currentCustomization.GuidanceCustomization.HeaderFont = openSansRegularTypeFace;
            currentCustomization.GuidanceCustomization.SubtextFont = openSansRegularTypeFace;
            currentCustomization.GuidanceCustomization.ButtonFont = openSansRegularTypeFace;
            currentCustomization.GuidanceCustomization.ReadyScreenHeaderFont = openSansRegularTypeFace;
            currentCustomization.GuidanceCustomization.ReadyScreenSubtextFont = openSansRegularTypeFace;
            currentCustomization.GuidanceCustomization.RetryScreenHeaderFont = openSansRegularTypeFace;
            currentCustomization.GuidanceCustomization.RetryScreenSubtextFont = openSansRegularTypeFace;

            // Ready and retry screens read the same Header and Subtext theme entries, so one theme
            // edit changes both screens.
            currentCustomization.GuidanceCustomization.ReadyScreenHeaderTextColor = FaceTecDefaultTheme.Guidance.Header.ToAndroid();
            currentCustomization.GuidanceCustomization.ReadyScreenSubtextTextColor = FaceTecDefaultTheme.Guidance.Subtext.ToAndroid();
            currentCustomization.GuidanceCustomization.RetryScreenHeaderTextColor = FaceTecDefaultTheme.Guidance.Header.ToAndroid();
            currentCustomization.GuidanceCustomization.RetryScreenSubtextTextColor = FaceTecDefaultTheme.Guidance.Subtext.ToAndroid();
            // Assigned as it stands, without ToAndroid, because this is header text rather than a
            // color.
            currentCustomization.GuidanceCustomization.RetryScreenHeaderAttributedString = FaceTecDefaultTheme.Guidance.RetryHeaderText;

            currentCustomization.GuidanceCustomization.ForegroundColor = FaceTecDefaultTheme.Guidance.Foreground.ToAndroid();
            // Foreground and background apply to the guidance screens in general; the specific
            // ready and retry text colors set above are separate properties.
            currentCustomization.GuidanceCustomization.BackgroundColors = FaceTecDefaultTheme.Guidance.Background.ToAndroid();

            currentCustomization.GuidanceCustomization.RetryScreenOvalStrokeColor = FaceTecDefaultTheme.Guidance.RetryOvalStroke.ToAndroid();
            currentCustomization.GuidanceCustomization.RetryScreenImageBorderColor = FaceTecDefaultTheme.Guidance.RetryImageBorder.ToAndroid();

            // Buttons are themed for three states: normal, disabled and highlight. Each state
            // takes its own theme entry for text here and for background below.
            currentCustomization.GuidanceCustomization.ButtonTextNormalColor = FaceTecDefaultTheme.Guidance.ButtonTextNormal.ToAndroid();
            currentCustomization.GuidanceCustomization.ButtonTextDisabledColor = FaceTecDefaultTheme.Guidance.ButtonTextDisabled.ToAndroid();
            currentCustomization.GuidanceCustomization.ButtonTextHighlightColor = FaceTecDefaultTheme.Guidance.ButtonTextHighlight.ToAndroid();

            currentCustomization.GuidanceCustomization.ButtonBackgroundNormalColor = FaceTecDefaultTheme.Guidance.ButtonBackgroundNormal.ToAndroid();
            currentCustomization.GuidanceCustomization.ButtonBackgroundDisabledColor = FaceTecDefaultTheme.Guidance.ButtonBackgroundDisabled.ToAndroid();
            currentCustomization.GuidanceCustomization.ButtonBackgroundHighlightColor = FaceTecDefaultTheme.Guidance.ButtonBackgroundHighlight.ToAndroid();

            // The oval gets one stroke color and two progress colors, each from its own Oval theme
            // entry.
            currentCustomization.OvalCustomization.StrokeColor = FaceTecDefaultTheme.Oval.Stroke.ToAndroid();
            currentCustomization.OvalCustomization.ProgressColor1 = FaceTecDefaultTheme.Oval.ProgressOne.ToAndroid();
            currentCustomization.OvalCustomization.ProgressColor2 = FaceTecDefaultTheme.Oval.ProgressTwo.ToAndroid();

            // The feedback bar reuses the shared typeface but takes its colors from the Feedback
            // section of the theme.
            currentCustomization.FeedbackCustomization.TextFont = openSansRegularTypeFace;
            currentCustomization.FeedbackCustomization.TextColor = FaceTecDefaultTheme.Feedback.Text.ToAndroid();
            currentCustomization.FeedbackCustomization.BackgroundColors = FaceTecDefaultTheme.Feedback.Background.ToAndroid();

            currentCustomization.ResultScreenCustomization.MessageFont = openSansRegularTypeFace;

            // Result screen colors come only from the ResultScreen theme section, independent of
            // the guidance colors.
            currentCustomization.ResultScreenCustomization.BackgroundColors = FaceTecDefaultTheme.ResultScreen.Background.ToAndroid();
            currentCustomization.ResultScreenCustomization.ForegroundColor = FaceTecDefaultTheme.ResultScreen.Foreground.ToAndroid();

            currentCustomization.ResultScreenCustomization.ActivityIndicatorColor = FaceTecDefaultTheme.ResultScreen.ActivityIndicator.ToAndroid();
            currentCustomization.ResultScreenCustomization.UploadProgressFillColor = FaceTecDefaultTheme.ResultScreen.UploadProgress.ToAndroid();

            currentCustomization.ResultScreenCustomization.ResultAnimationBackgroundColor = FaceTecDefaultTheme.ResultScreen.AnimationBackground.ToAndroid();
            currentCustomization.ResultScreenCustomization.ResultAnimationForegroundColor = FaceTecDefaultTheme.ResultScreen.AnimationForeground.ToAndroid();

            // The watermark is picked from the SDK's own enum value rather than from the theme.
            currentCustomization.SecurityWatermarkImage = FaceTecAuth.FaceTecSecurityWatermarkImage.Facetec;

            // ID scan screens have their own font properties, so they are assigned the shared
            // typeface separately from the guidance screens.
            currentCustomization.IdScanCustomization.HeaderFont = openSansRegularTypeFace;
            currentCustomization.IdScanCustomization.SubtextFont = openSansRegularTypeFace;
            currentCustomization.IdScanCustomization.ButtonFont = openSansRegularTypeFace;
            currentCustomization.IdScanCustomization.CaptureScreenFocusMessageFont = openSansRegularTypeFace;

            // ID scan buttons read the IdScan theme section, so changing the Guidance button
            // colors does not affect them.
            currentCustomization.IdScanCustomization.ButtonBackgroundDisabledColor = FaceTecDefaultTheme.IdScan.ButtonBackgroundDisabled.ToAndroid();
            currentCustomization.IdScanCustomization.ButtonBackgroundHighlightColor = FaceTecDefaultTheme.IdScan.ButtonBackgroundHighlight.ToAndroid();
            currentCustomization.IdScanCustomization.ButtonTextNormalColor = FaceTecDefaultTheme.IdScan.ButtonTextNormal.ToAndroid();
            currentCustomization.IdScanCustomization.ButtonTextDisabledColor = FaceTecDefaultTheme.IdScan.ButtonTextDisabled.ToAndroid();
            currentCustomization.IdScanCustomization.ButtonBackgroundNormalColor = FaceTecDefaultTheme.IdScan.ButtonBackgroundNormal.ToAndroid();
            currentCustomization.IdScanCustomization.ButtonTextHighlightColor = FaceTecDefaultTheme.IdScan.ButtonTextHighlight.ToAndroid();
            currentCustomization.IdScanCustomization.CaptureFrameStrokeColor = FaceTecDefaultTheme.IdScan.CaptureFrameStroke.ToAndroid();
            currentCustomization.IdScanCustomization.CaptureScreenBackgroundColor = FaceTecDefaultTheme.IdScan.CaptureScreenBackground.ToAndroid();
            currentCustomization.IdScanCustomization.CaptureScreenForegroundColor = FaceTecDefaultTheme.IdScan.CaptureScreenForeground.ToAndroid();
            currentCustomization.IdScanCustomization.CaptureScreenTextBackgroundColor = FaceTecDefaultTheme.IdScan.CaptureScreenTextBackground.ToAndroid();
            // Capture, review and selection screens each take their own background, foreground and
            // text background entries.
            currentCustomization.IdScanCustomization.ReviewScreenBackgroundColors = FaceTecDefaultTheme.IdScan.ReviewScreenBackground.ToAndroid();
            currentCustomization.IdScanCustomization.ReviewScreenForegroundColor = FaceTecDefaultTheme.IdScan.ReviewScreenForeground.ToAndroid();
            currentCustomization.IdScanCustomization.ReviewScreenTextBackgroundColor = FaceTecDefaultTheme.IdScan.ReviewScreenTextBackground.ToAndroid();
            currentCustomization.IdScanCustomization.SelectionScreenForegroundColor = FaceTecDefaultTheme.IdScan.SelectionScreenForeground.ToAndroid();
            currentCustomization.IdScanCustomization.SelectionScreenBackgroundColors = FaceTecDefaultTheme.IdScan.SelectionScreenBackground.ToAndroid();

            // The caller receives a new object that nothing else here references.
            return currentCustomization;
        }
    }
}
