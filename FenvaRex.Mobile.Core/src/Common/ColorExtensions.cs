/*
 * Formats a color as an uppercase hex string, with or without alpha.
 */
using System.Drawing;
using System.Globalization;

namespace FenvaRex.Mobile.Core.Common
{
    public static class ColorExtensions
    {
        /// <summary>
        /// "#RRGGBB", or "#AARRGGBB" with <paramref name="includeAlpha"/>.
        /// </summary>
        public static string ToHexString(this Color color, bool includeAlpha)
        {
            // X2 pads each byte to two uppercase digits, so A=128, R=255, G=0, B=16 gives
            // "#80FF0010" with alpha and "#FF0010" without.
            return includeAlpha
                ? string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B)
                : string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }
    }
}
