/*
 * Scaling factors for superscript text, where the superscript font is two thirds of the normal
 * size.
 */
namespace FenvaRex.Mobile.Core.Schemes.Fonts;

public static class SuperscriptSize
{
    public const float SuperscriptTextScale = 2f / 3f;
    public static float SuperscriptAboveTextFactor => 0.33333337f;
    public const float SuperscriptBaselineOffsetFactor = 2f / 3f;

    /// <summary>
    /// For example, a 18 font size gives a superscript of 12.
    /// </summary>
    public static float GetSuperscriptFontSize(float normalTextFontSize)
    {
        return normalTextFontSize * SuperscriptTextScale;
    }
}
