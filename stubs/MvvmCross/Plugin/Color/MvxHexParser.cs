// Stand-in for the MvvmCross Color plugin's hex parser.
using System.Globalization;

namespace MvvmCross.Plugin.Color
{
    public static class MvxHexParser
    {
        /// <summary>
        /// Parses "#RRGGBB", or "#RRGGBBAA" when alphaLast is set ("#AARRGGBB" otherwise).
        /// </summary>
        public static System.Drawing.Color ColorFromHexString(string hexString, bool alphaLast = false)
        {
            var hex = hexString.TrimStart('#');
            var value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (hex.Length == 6)
                return System.Drawing.Color.FromArgb(255, (int)(value >> 16) & 0xFF, (int)(value >> 8) & 0xFF, (int)value & 0xFF);
            return alphaLast
                ? System.Drawing.Color.FromArgb((int)value & 0xFF, (int)(value >> 24) & 0xFF, (int)(value >> 16) & 0xFF, (int)(value >> 8) & 0xFF)
                : System.Drawing.Color.FromArgb((int)(value >> 24) & 0xFF, (int)(value >> 16) & 0xFF, (int)(value >> 8) & 0xFF, (int)value & 0xFF);
        }
    }
}
