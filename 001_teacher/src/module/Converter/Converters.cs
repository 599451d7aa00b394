/*
 * Small value converters for XAML bindings: a bool-to-number mapping, a bool inversion, a null
 * test and a text shortener. Each reads its input defensively, treating anything that is not the
 * expected type as false or passing it through.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace teacher.module.Converter
{
    /// <summary>
    /// bool → TrueValue / FalseValue; the parameter "inv" swaps them.
    /// </summary>
    public class BoolToIntConverter : IValueConverter
    {
        public int TrueValue { get; set; } = 1;
        public int FalseValue { get; set; } = 0;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any non-bool, including null, counts as false. With parameter "inv", a true input
            // gives FalseValue, which is 0 by default.
            bool b = value is bool v && v;
            if (parameter as string == "inv")
                b = !b;
            return b ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only an int equal to TrueValue maps back to true; with the defaults, 1 gives true
            // and 0, 5 or a non-int give false, before the "inv" swap.
            bool b = value is int v && v == TrueValue;
            return parameter as string == "inv" ? !b : b;
        }
    }

    public class InvertBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Inversion is its own inverse, so both directions share the same logic; null becomes
            // true.
            return !(value is bool b && b);
        }
    }

    public class NotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any object, including false or an empty string, gives true; only null gives false.
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Cuts a text to its first 30 characters (or the number given as parameter) and adds an
    /// ellipsis.
    /// </summary>
    public class MaximumFirstCharsConverter : IValueConverter
    {
        const int maxLength = 30;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            // A parameter that does not parse as an integer falls back to 30. For example,
            // parameter "10" on a 25-character text keeps 10 characters.
            int max = parameter != null && int.TryParse(parameter.ToString(), out var p) ? p : maxLength;
            if (text == null || text.Length <= max)
                return text;
            // Trailing spaces of the cut part are dropped before the ellipsis, so "Hello world"
            // cut at 6 gives "Hello…".
            return text.Substring(0, max).TrimEnd() + "…";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
