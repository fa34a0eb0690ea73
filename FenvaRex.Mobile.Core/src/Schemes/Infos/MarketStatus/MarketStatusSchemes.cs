/*
 * Preset market status schemes. The Cell preset tightens the margins and uses the cell-sized 12 by
 * 12 icon.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.Common;

namespace FenvaRex.Mobile.Core.Schemes.Infos.MarketStatus;

public static class MarketStatusSchemes
{
    public static MarketStatusScheme Cell { get; } = new()
    {
        Background = "marketStatusBackgroundColor",
        IconColor = "marketStatusCellIconColor",
        LabelStyle = LabelStyle.MarketCellMarketStatus,
        IconWidth = Width.MarketStatusCellIconWidth,
        IconHeight = Height.MarketStatusCellIconHeight,
        StartMargin = 16,
        EndMargin = 8,
        VerticalMargin = 4,
        TextToIconMargin = 4,
        BottomRightRadius = 5,
    };
}
