/*
 * The alpha is written as a percentage, 30f, not a 0.3 fraction.
 */
namespace FenvaRex.Mobile.Core.Schemes.Common;

public class ColorAlpha
{
    public const float SwipeGradientAlphaPercentage = 30f;
}
