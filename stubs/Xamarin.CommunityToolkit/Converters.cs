// Stand-in for the Xamarin.CommunityToolkit package: the value converters the app's XAML and
// code-behind use (InvertedBool, IsNotNullOrEmpty, ListIsNotNullOrEmpty, ListIsNullOrEmpty).
using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    /// <summary>
    /// Turns true into false and back, both ways. Anything but a bool is an error.
    /// </summary>
    public class InvertedBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Invert(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Invert(value);

        static object Invert(object value) => value is bool b
            ? !b
            : throw new ArgumentException("Value is not a valid boolean", nameof(value));
    }

    /// <summary>
    /// False for null and for a string that is empty or white space; true otherwise. One way.
    /// </summary>
    public class IsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is string text ? !string.IsNullOrWhiteSpace(text) : value != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }

    /// <summary>
    /// True when the value is a list holding at least one item. One way.
    /// </summary>
    public class ListIsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => HasItems(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();

        internal static bool HasItems(object value)
        {
            if (value == null)
                return false;
            if (value is IEnumerable list)
                return list.GetEnumerator().MoveNext();
            throw new ArgumentException("Value is not a valid IEnumerable or null", nameof(value));
        }
    }

    /// <summary>
    /// True when the value is null or a list without items. One way.
    /// </summary>
    public class ListIsNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            !ListIsNotNullOrEmptyConverter.HasItems(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
