/*
 * Price fields shared by change notifications: current, market buy and sell prices as formatted
 * decimals, the changed property's name, and which way the price moved.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.ChangesNotifications.Interfaces
{
    public interface IPriceChangeBase : IOriginAware
    {
        IFormattedDecimal CurrentPrice { get; set; }
        string PropertyName { get; set; }
        IFormattedDecimal MarketBuyPrice { get; set; }
        IFormattedDecimal MarketSellPrice { get; set; }
        ValueMoved PriceMoved { get; set; }
    }
}
