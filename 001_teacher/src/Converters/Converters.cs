/*
 * Supplies the bundled exam icons as image sources, and a one-way converter that shows dates as
 * day.month.year text.
 */
using System;
using System.Globalization;
using System.Reflection;
using Xamarin.Forms;

namespace teacher.Converters
{
    public static class ImageConverter
    {
        /// <summary>
        /// Both icons are loaded as embedded resources from the assembly that holds ImageConverter,
        /// so the image files must be compiled into that same assembly under these resource names.
        /// </summary>
        public static ImageSource ExamIcon => ImageSource.FromResource("teacher.Images.exam_icon.png", typeof(ImageConverter).GetTypeInfo().Assembly);
        public static ImageSource ExamIconDark => ImageSource.FromResource("teacher.Images.exam_icon_dark.png", typeof(ImageConverter).GetTypeInfo().Assembly);
    }

    public class DateConverter : IValueConverter
    {
        /// <summary>
        /// The exam date of a selection, as dd.MM.yyyy.
        /// </summary>
        public static DateConverter FormatStuSeleToExamDate { get; } = new DateConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime date)
                return date.ToString("dd.MM.yyyy");
            if (value is DateTimeOffset offset)
                return offset.ToString("dd.MM.yyyy");
            // Any other value falls back to its own ToString, and null stays null.
            return value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is display-only, so a two-way binding that writes back through it
            // throws here.
            throw new NotSupportedException();
        }
    }
}
