/*
 * Orders Dormetix font names from thinnest to boldest by their position in a fixed list. It can be
 * used as an IComparer<string> or through IsFirstFontBolder.
 */
using System;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Schemes.Fonts;

public class FontComparer : IComparer<string>
{
    private static readonly string[] FontsOrderByBoldness =
    {
        "Dormetix-Thin", "Dormetix-ThinItalic", "Dormetix-Light", "Dormetix-LightItalic",
        "Dormetix-Regular", "Dormetix-Italic", "Dormetix-Medium", "Dormetix-MediumItalic",
        "Dormetix-Bold", "Dormetix-BoldItalic",
        "Dormetix-Black", "Dormetix-BlackItalic"
    };

    /// <summary>
    /// Ranks names by their array index: Compare("Dormetix-Bold", "Dormetix-Light") compares 8 with
    /// 2 and returns 1. Unlisted names get index -1, so they sort before every listed font.
    /// </summary>
    public int Compare(string x, string y)
    {
        if (x == y)
        {
            return 0;
        }

        var firstFontIndex = Array.IndexOf(FontsOrderByBoldness, x);
        var secondFontIndex = Array.IndexOf(FontsOrderByBoldness, y);

        // Never returns 0 for different names; names at the same place are ordered by ordinal text.
        if (firstFontIndex == secondFontIndex)
        {
            return Math.Sign(string.CompareOrdinal(x, y));
        }

        return firstFontIndex < secondFontIndex ? -1 : 1;
    }

    /// <summary>
    /// An unlisted name counts as -1, so it is never bolder than a listed font, and two unlisted
    /// names give false.
    /// </summary>
    public bool IsFirstFontBolder(string x, string y)
    {
        return Array.IndexOf(FontsOrderByBoldness, x) > Array.IndexOf(FontsOrderByBoldness, y);
    }
}
