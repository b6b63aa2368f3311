/*
 * Eighteen constants name Poppins faces, covering nine weights from Thin to Black, each upright
 * and italic. Three more name Font Awesome icon sets. The values are literal strings, so renaming
 * a field leaves its value unchanged. Being const, the values are copied into callers when they
 * are built.
 */
namespace GarviRex.Forms.Resource.Helpers
{
    /// <summary>
    /// A static class used to house font family names
    /// </summary>
    public static class FontFamily
    {
        public const string Regular = "PoppinsRegular";
        public const string Black = "PoppinsBlack";
        public const string BlackItalic = "PoppinsBlackItalic";
        public const string Bold = "PoppinsBold";
        public const string BoldItalic = "PoppinsBoldItalic";
        public const string ExtraBold = "PoppinsExtraBold";
        public const string ExtraBoldItalic = "PoppinsExtraBoldItalic";
        public const string ExtraLight = "PoppinsExtraLight";
        public const string ExtraLightItalic = "PoppinsExtraLightItalic";
        public const string Italic = "PoppinsItalic";
        public const string Light = "PoppinsLight";
        public const string LightItalic = "PoppinsLightItalic";
        public const string Medium = "PoppinsMedium";
        public const string MediumItalic = "PoppinsMediumItalic";
        public const string SemiBold = "PoppinsSemiBold";
        public const string SemiBoldItalic = "PoppinsSemiBoldItalic";
        public const string Thin = "PoppinsThin";
        public const string ThinItalic = "PoppinsThinItalic";
        /// <summary>
        /// The three Icon entries name the Font Awesome regular, solid and brand sets rather than
        /// Poppins faces.
        /// </summary>
        public const string IconRegular = "FontAwesomeRegular";
        public const string IconSolid = "FontAwesomeSolid";
        public const string IconBrand = "FontAwesomeBrand";
    }
}
