/*
 * Holds the settings for styling a text label, using int.MinValue as the "not set" marker for its
 * integer sizes and the color key "clearColor" as the default text color. The Is... and Should...
 * properties turn those markers into feature switches, and do the same for whether each per-state
 * dictionary holds any entries. Copy builds a new scheme in which each given argument replaces the
 * matching value.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Core.Schemes.Labels;

public class LabelScheme
{
    public string TextColor { get; set; } = "clearColor";
    /// <summary>
    /// int.MinValue means no font size was set; MinFontSize, MaxNumberOfLines and
    /// SmallScreenFontSize use the same marker.
    /// </summary>
    public int FontSize { get; set; } = int.MinValue;
    public string Font { get; set; } = string.Empty;
    public int MinFontSize { get; set; } = int.MinValue;
    public int FontGranularity { get; set; } = 1;
    public int MaxNumberOfLines { get; set; } = int.MinValue;
    public Dictionary<int, string> StatefulTextColor { get; set; }
    public Dictionary<int, int> StatefulFontSize { get; set; }
    public Dictionary<int, string> StatefulFont { get; set; }
    /// <summary>
    /// Any value other than the marker switches this on; for example, a MinFontSize of 10 does.
    /// </summary>
    public bool IsDynamicFontSizeEnabled => MinFontSize != int.MinValue;
    /// <summary>
    /// A null dictionary and an empty one both count as no per-state support.
    /// </summary>
    public bool IsColorStateSupported => StatefulTextColor?.Any() ?? false;
    public bool IsFontSizeStateSupported => StatefulFontSize?.Any() ?? false;
    public bool IsFontStateSupported => StatefulFont?.Any() ?? false;
    public int SmallScreenFontSize { get; set; } = int.MinValue;
    public bool ShouldAdjustFontSizeForSmallScreens => SmallScreenFontSize != int.MinValue;
    public HorizontalTextAlignment HorizontalTextAlignment { get; set; }
    public bool IsSuperscript { get; set; }

    public LabelScheme Copy(
        string textColor = null,
        int? fontSize = null,
        string font = null,
        int? minFontSize = null,
        int? fontGranularity = null,
        int? maxNumberOfLines = null,
        Dictionary<int, string> statefulTextColor = null,
        Dictionary<int, int> statefulFontSize = null,
        int? smallScreenFontSize = null,
        HorizontalTextAlignment? horizontalTextAlignment = null,
        bool? isSuperscript = null,
        Dictionary<int, string> statefulFont = null)
    {
        // A null argument means "keep this instance's value", so Copy cannot set a string or
        // dictionary back to null. Dictionaries that are not passed in go through CopyDictionary,
        // while passed-in ones are used as given. The result is always a plain LabelScheme, so
        // calling Copy on an ImageLabelScheme drops ImageWidth and ImageHeight.
        return new LabelScheme
        {
            TextColor = textColor ?? TextColor,
            FontSize = fontSize ?? FontSize,
            Font = font ?? Font,
            MinFontSize = minFontSize ?? MinFontSize,
            FontGranularity = fontGranularity ?? FontGranularity,
            MaxNumberOfLines = maxNumberOfLines ?? MaxNumberOfLines,
            StatefulTextColor = statefulTextColor ?? StatefulTextColor.CopyDictionary(),
            StatefulFontSize = statefulFontSize ?? StatefulFontSize.CopyDictionary(),
            StatefulFont = statefulFont ?? StatefulFont.CopyDictionary(),
            SmallScreenFontSize = smallScreenFontSize ?? SmallScreenFontSize,
            HorizontalTextAlignment = horizontalTextAlignment ?? HorizontalTextAlignment,
            IsSuperscript = isSuperscript ?? IsSuperscript,
        };
    }
}
