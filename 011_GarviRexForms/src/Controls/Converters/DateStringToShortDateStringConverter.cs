using System;
using System.Globalization;
using Xamarin.Forms;

namespace GarviRex.Forms.Converters
{
    /// <summary>
    /// Shows a date held as text in the short date format, e.g. "2024-03-05T00:00:00" becomes
    /// "3/5/2024" under en-US. Text that is not a date is shown as it is.
    /// </summary>
    public class DateStringToShortDateStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string text && DateTime.TryParse(text, culture, DateTimeStyles.None, out var date))
            {
                return date.ToString("d", culture);
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
