using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Models.Market.TradeTicket.MarketStatus;
using FenvaRex.Mobile.Core.PresentationObjects.Market.TradeTypes;
using FenvaRex.Mobile.Core.Utilities.Extensions;
using SOLRIRO.FenvaRex.Common;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Common.TradeTicketTypes;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    /// <summary>
    /// Market status presentation objects need no injected services. This factory holds no state.
    /// </summary>
    public class TradeTicketMarketStatusPOFactory : ITradeTicketMarketStatusPOFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketMarketStatusPOFactory()
        {
        }
    }
}
