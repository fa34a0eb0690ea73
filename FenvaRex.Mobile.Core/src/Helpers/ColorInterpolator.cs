/*
 * Blends two 32-bit ARGB colors channel by channel with linear interpolation, clamping the
 * fraction to the range 0 to 1 first.
 */
using System;

namespace FenvaRex.Mobile.Core.Helpers;

// ReSharper disable once InconsistentNaming
public static class ColorInterpolator
{
    public static int Interpolate(int startColor, int endColor, float fraction)
    {
        fraction = Math.Max(0, fraction);
        fraction = Math.Min(1, fraction);

        // Masking with 0xff discards the sign bits of the arithmetic shift, so colors with alpha
        // of 0x80 or more still split correctly.
        int startAlpha = (startColor >> 24) & 0xff;
        int startRed = (startColor >> 16) & 0xff;
        int startGreen = (startColor >> 8) & 0xff;
        int startBlue = startColor & 0xff;

        int endAlpha = (endColor >> 24) & 0xff;
        int endRed = (endColor >> 16) & 0xff;
        int endGreen = (endColor >> 8) & 0xff;
        int endBlue = endColor & 0xff;

        float a = startAlpha + ((endAlpha - startAlpha) * fraction);
        float r = startRed + ((endRed - startRed) * fraction);
        float g = startGreen + ((endGreen - startGreen) * fraction);
        float b = startBlue + ((endBlue - startBlue) * fraction);

        // Channels are truncated, not rounded, so red going from 0 to 255 at 0.5 gives 127.
        return ((int)a << 24) | ((int)r << 16) | ((int)g << 8) | (int)b;
    }
}
