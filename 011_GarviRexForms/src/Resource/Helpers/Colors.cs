/*
 * Exposes the app's palette as static Xamarin.Forms.Color fields, each filled by one call to
 * ResourceHelper.Get<Color> with a string key. The key is always "Colors." followed by the nested
 * class name, if there is one, and then the field name. A field and its resource entry must
 * therefore be renamed together. The outer class and the nested DesignSystem and Redesign classes
 * each have their own type initializer. A class's lookups run together no later than the first
 * access to one of its fields, so reading Colors.Red does not run the DesignSystem or Redesign
 * lookups.
 */
using static GarviRex.Forms.Resource.Helpers.ResourceHelper;

namespace GarviRex.Forms.Resource.Helpers
{
    /// <summary>
    /// Field initializers run in textual order inside the type initializer. If any Get call throws,
    /// the whole class fails with a TypeInitializationException, and every later access to any of
    /// its fields throws again, not just access to the field whose key failed.
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// Each field holds a copy of the Color struct returned during initialization. Color is a
        /// value type, so the field keeps that value even if the resource it came from changes
        /// later. The fields are not readonly, so an assignment from anywhere changes the color for
        /// every caller.
        /// </summary>
        public static Xamarin.Forms.Color White = Get<Xamarin.Forms.Color>("Colors.White");
        public static Xamarin.Forms.Color Blue = Get<Xamarin.Forms.Color>("Colors.Blue");
        public static Xamarin.Forms.Color DarkBlue = Get<Xamarin.Forms.Color>("Colors.DarkBlue");
        public static Xamarin.Forms.Color LightBlue = Get<Xamarin.Forms.Color>("Colors.LightBlue");

        /// <summary>
        /// Semi transparent or faded blue
        /// </summary>
        public static Xamarin.Forms.Color FadedBlue = Get<Xamarin.Forms.Color>("Colors.FadedBlue");
        public static Xamarin.Forms.Color Indigo = Get<Xamarin.Forms.Color>("Colors.Indigo");
        public static Xamarin.Forms.Color Orange = Get<Xamarin.Forms.Color>("Colors.Orange");
        public static Xamarin.Forms.Color DarkOrange = Get<Xamarin.Forms.Color>("Colors.DarkOrange");
        public static Xamarin.Forms.Color Gray = Get<Xamarin.Forms.Color>("Colors.Gray");
        public static Xamarin.Forms.Color DarkGray = Get<Xamarin.Forms.Color>("Colors.DarkGray");
        public static Xamarin.Forms.Color LightGray = Get<Xamarin.Forms.Color>("Colors.LightGray");
        public static Xamarin.Forms.Color Quartz = Get<Xamarin.Forms.Color>("Colors.Quartz");
        public static Xamarin.Forms.Color Charcoal = Get<Xamarin.Forms.Color>("Colors.Charcoal");
        public static Xamarin.Forms.Color Red = Get<Xamarin.Forms.Color>("Colors.Red");
        public static Xamarin.Forms.Color LightRed = Get<Xamarin.Forms.Color>("Colors.LightRed");
        public static Xamarin.Forms.Color DarkRed = Get<Xamarin.Forms.Color>("Colors.DarkRed");
        public static Xamarin.Forms.Color TextRed = Get<Xamarin.Forms.Color>("Colors.TextRed");
        public static Xamarin.Forms.Color Green = Get<Xamarin.Forms.Color>("Colors.Green");
        public static Xamarin.Forms.Color Black = Get<Xamarin.Forms.Color>("Colors.Black");
        public static Xamarin.Forms.Color TorvevikGreen = Get<Xamarin.Forms.Color>("Colors.TorvevikGreen");
        public static Xamarin.Forms.Color AlphaWhite = Get<Xamarin.Forms.Color>("Colors.AlphaWhite");
        public static Xamarin.Forms.Color HighlightGreen = Get<Xamarin.Forms.Color>("Colors.HighlightGreen");
        /// <summary>
        /// The VerifyYou entries come in pairs for each state (Valid, Caution, Warning and
        /// Inactive): a base color and a matching Text color, each under its own key. Adding a
        /// state means adding both fields and both resource keys.
        /// </summary>
        public static Xamarin.Forms.Color VerifyYouValid = Get<Xamarin.Forms.Color>("Colors.VerifyYouValid");
        public static Xamarin.Forms.Color VerifyYouValidText = Get<Xamarin.Forms.Color>("Colors.VerifyYouValidText");
        public static Xamarin.Forms.Color VerifyYouCaution = Get<Xamarin.Forms.Color>("Colors.VerifyYouCaution");
        public static Xamarin.Forms.Color VerifyYouCautionText = Get<Xamarin.Forms.Color>("Colors.VerifyYouCautionText");
        public static Xamarin.Forms.Color VerifyYouWarning = Get<Xamarin.Forms.Color>("Colors.VerifyYouWarning");
        public static Xamarin.Forms.Color VerifyYouWarningText = Get<Xamarin.Forms.Color>("Colors.VerifyYouWarningText");
        public static Xamarin.Forms.Color VerifyYouInactive = Get<Xamarin.Forms.Color>("Colors.VerifyYouInactive");
        public static Xamarin.Forms.Color VerifyYouInactiveText = Get<Xamarin.Forms.Color>("Colors.VerifyYouInactiveText");
        /// <summary>
        /// The Wildlife colors use their own keys and share nothing with the plain Green, Orange,
        /// Red and Gray fields above, even where the names overlap.
        /// </summary>
        public static Xamarin.Forms.Color WildlifeGreen = Get<Xamarin.Forms.Color>("Colors.WildlifeGreen");
        public static Xamarin.Forms.Color WildlifeOrange = Get<Xamarin.Forms.Color>("Colors.WildlifeOrange");
        public static Xamarin.Forms.Color WildlifeRed = Get<Xamarin.Forms.Color>("Colors.WildlifeRed");
        public static Xamarin.Forms.Color WildlifeGray = Get<Xamarin.Forms.Color>("Colors.WildlifeGray");
        public static Xamarin.Forms.Color WildlifeCream = Get<Xamarin.Forms.Color>("Colors.WildlifeCream");
        public static Xamarin.Forms.Color WildlifeYellow = Get<Xamarin.Forms.Color>("Colors.WildlifeYellow");
        
        /// <summary>
        /// The six ConcealedCarryPermit colors follow the same naming rule. Variants such as
        /// LightBlue and SeparatorBlue are separate lookups, not values derived in code from
        /// ConcealedCarryPermitBlue.
        /// </summary>
        public static Xamarin.Forms.Color ConcealedCarryPermitTan = Get<Xamarin.Forms.Color>("Colors.ConcealedCarryPermitTan");
        public static Xamarin.Forms.Color ConcealedCarryPermitBlue = Get<Xamarin.Forms.Color>("Colors.ConcealedCarryPermitBlue");
        public static Xamarin.Forms.Color ConcealedCarryPermitYellow = Get<Xamarin.Forms.Color>("Colors.ConcealedCarryPermitYellow");
        public static Xamarin.Forms.Color ConcealedCarryPermitLightBlue = Get<Xamarin.Forms.Color>("Colors.ConcealedCarryPermitLightBlue");
        public static Xamarin.Forms.Color ConcealedCarryPermitSeparatorBlue = Get<Xamarin.Forms.Color>("Colors.ConcealedCarryPermitSeparatorBlue");
        public static Xamarin.Forms.Color ConcealedCarryPermitOrange = Get<Xamarin.Forms.Color>("Colors.ConcealedCarryPermitOrange");


        /// <summary>
        /// Names here repeat outer names such as Black, White, DarkGray and LightGray, but their
        /// keys carry the DesignSystem segment. Colors.DesignSystem.Black and Colors.Black are
        /// therefore separate lookups that may hold different values. Inside this class, an
        /// unqualified Black refers to this class's own field.
        /// </summary>
        public static class DesignSystem
        {
            public static Xamarin.Forms.Color Black = Get<Xamarin.Forms.Color>("Colors.DesignSystem.Black");
            public static Xamarin.Forms.Color Jade = Get<Xamarin.Forms.Color>("Colors.DesignSystem.Jade");
            public static Xamarin.Forms.Color Folly = Get<Xamarin.Forms.Color>("Colors.DesignSystem.Folly");
            public static Xamarin.Forms.Color DarkGray = Get<Xamarin.Forms.Color>("Colors.DesignSystem.DarkGray");
            public static Xamarin.Forms.Color CornSilk = Get<Xamarin.Forms.Color>("Colors.DesignSystem.CornSilk");
            public static Xamarin.Forms.Color LightGray = Get<Xamarin.Forms.Color>("Colors.DesignSystem.LightGray");
            public static Xamarin.Forms.Color White = Get<Xamarin.Forms.Color>("Colors.DesignSystem.White");
            public static Xamarin.Forms.Color SeaSalt = Get<Xamarin.Forms.Color>("Colors.DesignSystem.SeaSalt");
            public static Xamarin.Forms.Color DimGray = Get<Xamarin.Forms.Color>("Colors.DesignSystem.DimGray");
            public static Xamarin.Forms.Color SunGlow = Get<Xamarin.Forms.Color>("Colors.DesignSystem.SunGlow");
            public static Xamarin.Forms.Color CelticBlue = Get<Xamarin.Forms.Color>("Colors.DesignSystem.CelticBlue");
            public static Xamarin.Forms.Color BlueGray = Get<Xamarin.Forms.Color>("Colors.DesignSystem.BlueGray");
        }

        /// <summary>
        /// Works like DesignSystem, with the Redesign segment in every key. The Light, Border and
        /// Background variants are independent lookups and are not computed from the base colors,
        /// so changing Red leaves RedLight as it was.
        /// </summary>
        public static class Redesign
        {
            public static Xamarin.Forms.Color Blue = Get<Xamarin.Forms.Color>("Colors.Redesign.Blue");
            public static Xamarin.Forms.Color Green = Get<Xamarin.Forms.Color>("Colors.Redesign.Green");
            public static Xamarin.Forms.Color GreenLight = Get<Xamarin.Forms.Color>("Colors.Redesign.GreenLight");
            public static Xamarin.Forms.Color Red = Get<Xamarin.Forms.Color>("Colors.Redesign.Red");
            public static Xamarin.Forms.Color RedLight = Get<Xamarin.Forms.Color>("Colors.Redesign.RedLight");
            public static Xamarin.Forms.Color Yellow = Get<Xamarin.Forms.Color>("Colors.Redesign.Yellow");
            public static Xamarin.Forms.Color YellowLight = Get<Xamarin.Forms.Color>("Colors.Redesign.YellowLight");
            public static Xamarin.Forms.Color SkyBlue = Get<Xamarin.Forms.Color>("Colors.Redesign.SkyBlue");
            public static Xamarin.Forms.Color SkyBlueLight = Get<Xamarin.Forms.Color>("Colors.Redesign.SkyBlueLight");
            public static Xamarin.Forms.Color Gray = Get<Xamarin.Forms.Color>("Colors.Redesign.Gray");
            public static Xamarin.Forms.Color GrayLight = Get<Xamarin.Forms.Color>("Colors.Redesign.GrayLight");
            public static Xamarin.Forms.Color GrayBorder = Get<Xamarin.Forms.Color>("Colors.Redesign.GrayBorder");
            public static Xamarin.Forms.Color GrayModalBackground = Get<Xamarin.Forms.Color>("Colors.Redesign.GrayModalBackground");
            public static Xamarin.Forms.Color HotlineBackground = Get<Xamarin.Forms.Color>("Colors.Redesign.HotlineBackground");
        }
    }
}
