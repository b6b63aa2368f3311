/*
 * Maps a bool to bold or plain font attributes for bindings, and maps font attributes back to a
 * bool.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace GarviRex.Forms.Converters
{
    /// <summary>
    /// true gives bold text, false plain.
    /// </summary>
    public class BoolToFontAttributeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? FontAttributes.Bold : FontAttributes.None;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not FontAttributes gives false; Bold combined with Italic still
            // gives true, because only the Bold flag is tested.
            return value is FontAttributes attributes && attributes.HasFlag(FontAttributes.Bold);
        }
    }
}
