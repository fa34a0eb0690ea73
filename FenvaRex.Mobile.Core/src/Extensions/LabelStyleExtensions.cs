/*
 * Picks the superscript style in this order: an explicit style, then an enum member named after
 * labelStyle plus "Superscript", then labelStyle itself.
 */
using System;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Extensions;

public static class LabelStyleExtensions
{
    public static LabelStyle FindSuperscriptStyleIfNeeded(this LabelStyle labelStyle, LabelStyle? superscriptLabelStyle)
    {
        if (superscriptLabelStyle.HasValue)
            return superscriptLabelStyle.Value;

        // For a style named X, this gives XSuperscript when such a member exists.
        if (Enum.TryParse(typeof(LabelStyle), labelStyle + "Superscript", out var style))
            return (LabelStyle) style!;

        return labelStyle;
    }
}
