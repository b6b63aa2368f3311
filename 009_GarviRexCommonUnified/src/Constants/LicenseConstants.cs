/*
 * Fixed display text for age brackets, kept under Age.
 */
namespace GarviRex.Common.Unified.Constants
{
    public static class LicenseConstants
    {
        public static class Age
        {
            public const string Under13 = "Under 13";
            public const string Under16 = "Under 16";
            public const string Under18 = "Under 18";
            public const string Under21 = "Under 21";
            public const string Over21 = "Over 21";
            public const string Over25 = "Over 25";
            /// <summary>
            /// TwentyOnePlus and TwentyFivePlus use a short plus form, separate from the Over21 and
            /// Over25 wording.
            /// </summary>
            public const string TwentyOnePlus = "21+";
            public const string TwentyFivePlus = "25+";
        }
    }
}
