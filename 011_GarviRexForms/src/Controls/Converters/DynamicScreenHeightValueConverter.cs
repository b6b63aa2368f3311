using System;
using System.Globalization;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Converters
{
    /// <summary>
    /// Returns the resource named by the parameter, or on short screens (height under 600) its
    /// "Small" variant when one exists: "Values.Wildlife.FontSize" gives 19, or
    /// "Values.Wildlife.FontSizeSmall" (17) on a short screen. The bound value is not used.
    /// </summary>
    public class DynamicScreenHeightValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var key = parameter as string;
            if (string.IsNullOrEmpty(key))
            {
                return value;
            }

            if (App.ScreenHeight < 600)
            {
                var small = ResourceHelper.Get<object>(key + "Small");
                if (small != null)
                {
                    return Unwrap(small);
                }
            }

            return Unwrap(ResourceHelper.Get<object>(key));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        // Per-platform values (OnPlatform) are stored as such; the binding needs the plain value.
        private static object Unwrap(object resource)
        {
            return resource is OnPlatform<double> onPlatform ? (double)onPlatform : resource;
        }
    }
}
