/*
 * Adds an extension method that turns a trade request into a new trade request presentation object
 * wrapping that request.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Trade
{
    public static class TradeRequestPOExtensions
    {
        public static TradeRequestPO ToPresentationObject(this ITradeRequest request, IClientPreferencesRepository clientPreferencesRepository) =>
            new TradeRequestPO(request);
    }
}
