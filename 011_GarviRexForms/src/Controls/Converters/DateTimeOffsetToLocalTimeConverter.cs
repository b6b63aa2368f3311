using System;
using System.Globalization;
using Xamarin.Forms;

namespace GarviRex.Forms.Converters
{
    /// <summary>
    /// Shows a DateTimeOffset in the device's time zone; other values pass through.
    /// </summary>
    public class DateTimeOffsetToLocalTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTimeOffset dateTimeOffset ? dateTimeOffset.ToLocalTime() : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
