namespace Torvevik.Core.Common.Extensions
{
    public static class BooleanExtensions
    {
        /// <summary>
        /// "Yes" for true and "No" for false, for showing a flag as text.
        /// </summary>
        public static string ConvertToYesNo(this bool value)
        {
            return value ? "Yes" : "No";
        }
    }
}
