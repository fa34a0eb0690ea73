/*
 * Enumerates market status display styles; Cell is the only member.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

public enum MarketStatusStyle
{
    Cell
}
