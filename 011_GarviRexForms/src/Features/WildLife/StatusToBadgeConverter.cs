using System;
using System.Globalization;
using Xamarin.Forms;
using Colors = GarviRex.Forms.Resource.Helpers.Colors;

namespace GarviRex.Forms.Converters.Wildlife
{
    /// <summary>
    /// Colours a credential's status badge: red for a revoked one, gray for an expired one, green
    /// for any other status.
    /// </summary>
    public class StatusToBadgeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var status = value as string;

            if (string.Equals(status, "Revoked", StringComparison.OrdinalIgnoreCase))
            {
                return Colors.WildlifeRed;
            }

            if (string.Equals(status, "Expired", StringComparison.OrdinalIgnoreCase))
            {
                return Colors.WildlifeGray;
            }

            return Colors.WildlifeGreen;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
