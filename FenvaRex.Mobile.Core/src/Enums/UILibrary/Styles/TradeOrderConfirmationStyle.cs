/*
 * Enumerates confirmation styles in base and MiniTradeTicket pairs; the zero value is FullyClosed,
 * not Default.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

public enum TradeOrderConfirmationStyle
{
    FullyClosed,
    FullyClosedMiniTradeTicket,
    PartiallyClosed,
    PartiallyClosedMiniTradeTicket,
    Default,
    DefaultMiniTradeTicket
}
