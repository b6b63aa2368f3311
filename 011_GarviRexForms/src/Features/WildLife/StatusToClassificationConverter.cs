using System;
using System.Globalization;
using Xamarin.Forms;

namespace GarviRex.Forms.Converters.Wildlife
{
    /// <summary>
    /// Gives the text of a revoked or expired credential the "Styles.Wildlife.Label.Invalid" style;
    /// any other status keeps the label's own style.
    /// </summary>
    public class StatusToClassificationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var status = value as string;

            if (string.Equals(status, "Revoked", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(status, "Expired", StringComparison.OrdinalIgnoreCase))
            {
                return Application.Current.Resources.TryGetValue("Styles.Wildlife.Label.Invalid", out var style) ? style : null;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
