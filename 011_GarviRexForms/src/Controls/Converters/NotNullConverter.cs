using System;
using System.Globalization;
using Xamarin.Forms;

namespace GarviRex.Forms.Converters
{
    /// <summary>
    /// true when the value is not null, e.g. to show a row only when it has a value.
    /// </summary>
    public class NotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
