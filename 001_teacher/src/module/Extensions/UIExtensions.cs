using System;
using Xamarin.Forms;

namespace teacher.module.Extensions
{
    public enum AppColor
    {
        WHITE,
    }

    public static class UIExtensions
    {
        static readonly ColorTypeConverter colorConverter = new ColorTypeConverter();

        /// <summary>
        /// A colour key of the app's resources ("Primary", "Error", ...) wins; otherwise the text
        /// is read as a hex value ("#9E9E9E", "#eee") or a Forms colour name. Anything else,
        /// an empty text included, gives Color.Default.
        /// </summary>
        public static Color GetColor(this string name)
        {
            if (string.IsNullOrEmpty(name))
                return Color.Default;

            var resources = Application.Current?.Resources;
            if (resources != null && resources.TryGetValue(name, out var value) && value is Color color)
                return color;

            try
            {
                return (Color)colorConverter.ConvertFromInvariantString(name.Trim());
            }
            catch (Exception)
            {
                return Color.Default;
            }
        }

        public static Color GetColor(this AppColor color)
        {
            return color == AppColor.WHITE ? Color.White : Color.Default;
        }
    }
}
