/*
 * Formats a Xamarin.Forms color as "#RRGGBB", scaling each 0–1 channel to 0–255 and dropping
 * alpha.
 */
using Xamarin.Forms;

namespace teacher.module.Extensions
{
    public static class HexColorExtensions
    {

        public static string ToHex(this Color c)
        {
            return $"#{(byte)(c.R * 255):X2}{(byte)(c.G * 255):X2}{(byte)(c.B * 255):X2}";
        }

    }
}
