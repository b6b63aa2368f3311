/*
 * Exposes named application colors as static fields, each looked up once by its resource key
 * through ResourceHelper when the class is first used. Each key is "Colors." followed by the field
 * name, so renaming a field or its resource on only one side leaves that color at the default
 * Color value rather than raising an error. A key whose resource is not a Color makes the cast
 * throw, which fails the static initialization of the whole class.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Helpers
{
    public static class Colors
    {
        /// <summary>
        /// Values are captured when the type initializes; if the class is touched before
        /// Application.Current exists, they come from a fresh Styles dictionary instead, and later
        /// changes to the app resources are not picked up by these fields.
        /// </summary>
        public static Color White = ResourceHelper.Get<Color>("Colors.White");

        public static Color Blue = ResourceHelper.Get<Color>("Colors.Blue");

        public static Color DarkBlue = ResourceHelper.Get<Color>("Colors.DarkBlue");

        public static Color LightBlue = ResourceHelper.Get<Color>("Colors.LightBlue");

        public static Color Indigo = ResourceHelper.Get<Color>("Colors.Indigo");

        public static Color Orange = ResourceHelper.Get<Color>("Colors.Orange");

        public static Color DarkOrange = ResourceHelper.Get<Color>("Colors.DarkOrange");

        public static Color Gray = ResourceHelper.Get<Color>("Colors.Gray");

        public static Color DarkGray = ResourceHelper.Get<Color>("Colors.DarkGray");

        public static Color LightGray = ResourceHelper.Get<Color>("Colors.LightGray");

        public static Color Quartz = ResourceHelper.Get<Color>("Colors.Quartz");

        public static Color Charcoal = ResourceHelper.Get<Color>("Colors.Charcoal");

        public static Color Red = ResourceHelper.Get<Color>("Colors.Red");

        public static Color DarkRed = ResourceHelper.Get<Color>("Colors.DarkRed");

        public static Color Green = ResourceHelper.Get<Color>("Colors.Green");

        public static Color Black = ResourceHelper.Get<Color>("Colors.Black");

        public static Color TorvevikGreen = ResourceHelper.Get<Color>("Colors.TorvevikGreen");

        public static Color AlphaWhite = ResourceHelper.Get<Color>("Colors.AlphaWhite");

        public static Color HighlightGreen = ResourceHelper.Get<Color>("Colors.HighlightGreen");

        /// <summary>
        /// Each VerifyYou state has a base key and a matching Text key; both must exist in the
        /// resources, or the missing one quietly becomes the default Color.
        /// </summary>
        public static Color VerifyYouValid = ResourceHelper.Get<Color>("Colors.VerifyYouValid");

        public static Color VerifyYouValidText = ResourceHelper.Get<Color>("Colors.VerifyYouValidText");

        public static Color VerifyYouCaution = ResourceHelper.Get<Color>("Colors.VerifyYouCaution");

        public static Color VerifyYouCautionText = ResourceHelper.Get<Color>("Colors.VerifyYouCautionText");

        public static Color VerifyYouWarning = ResourceHelper.Get<Color>("Colors.VerifyYouWarning");

        public static Color VerifyYouWarningText = ResourceHelper.Get<Color>("Colors.VerifyYouWarningText");

        public static Color VerifyYouInactive = ResourceHelper.Get<Color>("Colors.VerifyYouInactive");

        public static Color VerifyYouInactiveText = ResourceHelper.Get<Color>("Colors.VerifyYouInactiveText");

        public static Color WildlifeGreen = ResourceHelper.Get<Color>("Colors.WildlifeGreen");

        public static Color WildlifeOrange = ResourceHelper.Get<Color>("Colors.WildlifeOrange");

        public static Color WildlifeRed = ResourceHelper.Get<Color>("Colors.WildlifeRed");

        public static Color WildlifeGray = ResourceHelper.Get<Color>("Colors.WildlifeGray");

        public static Color WildlifeCream = ResourceHelper.Get<Color>("Colors.WildlifeCream");

        public static Color WildlifeYellow = ResourceHelper.Get<Color>("Colors.WildlifeYellow");
    }
}
