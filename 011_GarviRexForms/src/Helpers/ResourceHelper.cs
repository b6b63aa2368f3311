/*
 * Fetches a typed value from the running application's resources, or from a new Styles dictionary
 * when no application exists yet; a missing key returns default, and a value of the wrong type
 * throws on the cast.
 */
using GarviRex.Forms.Resource;

using Xamarin.Forms;

namespace GarviRex.Forms.Helpers
{
    public static class ResourceHelper
    {
        public static T Get<T>(string resource)
        {
            if (Application.Current == null)
            {
                Styles styles = new Styles();
                styles.TryGetValue(resource, out var style);

                return style == null ? default! : (T)style;
            }

            Application.Current.Resources.TryGetValue(resource, out var value);

            return value == null ? default! : (T)value;
        }
    }
}
