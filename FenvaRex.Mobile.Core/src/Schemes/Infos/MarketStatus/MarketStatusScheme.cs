/*
 * Describes a market status banner's icon, background, label style, margins and per-corner radii.
 * The icon size defaults to the Unspecified sentinels, the margins to 16, and the radii to 0.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.Common;

namespace FenvaRex.Mobile.Core.Schemes.Infos.MarketStatus;

public class MarketStatusScheme
{
    public string IconColor { get; set; } = "clearColor";
    public string Background { get; set; } = "clearColor";

    public LabelStyle LabelStyle { get; set; } = LabelStyle.Default;

    public int IconWidth { get; set; } = Width.Unspecified;
    public int IconHeight { get; set; } = Height.Unspecified;

    public int StartMargin { get; set; } = 16;
    public int EndMargin { get; set; } = 16;
    public int VerticalMargin { get; set; } = 16;
    public int TextToIconMargin { get; set; } = 16;

    /// <summary>
    /// Each corner has its own radius, so a preset can round some corners and leave the others
    /// square.
    /// </summary>
    public int TopLeftRadius { get; set; }
    public int TopRightRadius { get; set; }
    public int BottomLeftRadius { get; set; }
    public int BottomRightRadius { get; set; }
}
