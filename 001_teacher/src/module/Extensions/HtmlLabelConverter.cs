using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace teacher.module.Extensions
{
    /// <summary>
    /// Turns an HTML fragment into label text: line-break and paragraph tags become new lines,
    /// other tags are dropped and entities decoded.
    /// </summary>
    public class HtmlLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var html = value as string;
            if (string.IsNullOrEmpty(html))
                return html;

            var text = Regex.Replace(html, @"<\s*(br|/p|/div|/li|/h\d)\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return WebUtility.HtmlDecode(text).Trim();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
