/*
 * Re-exposes the domain's Bbo trade type as a constant.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Constants.Trade
{
    public static class TradeTypes
    {
        public const TradeType Bbo = TradeType.Bbo;
    }
}
