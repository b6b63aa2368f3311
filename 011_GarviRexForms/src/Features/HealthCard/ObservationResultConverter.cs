using System;
using System.Globalization;
using Xamarin.Forms;

namespace GarviRex.Forms.Converters.HealthCard
{
    /// <summary>
    /// Turns a test result into the sign shown on its chip: "-" for Negative, "+" for Positive and
    /// "?" for anything else, such as Inconclusive.
    /// </summary>
    public class ObservationResultConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = value as string;

            if (string.Equals(result, "Negative", StringComparison.OrdinalIgnoreCase))
            {
                return "-";
            }

            if (string.Equals(result, "Positive", StringComparison.OrdinalIgnoreCase))
            {
                return "+";
            }

            return "?";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
