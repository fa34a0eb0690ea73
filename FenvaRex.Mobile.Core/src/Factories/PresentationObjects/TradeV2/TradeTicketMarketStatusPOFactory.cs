/*
 * Factory for market-status presentation objects. Its constructor takes no services and does no
 * work, so construction cannot fail here.
 */
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Utilities.Extensions;
using SOLRIRO.FenvaRex.Common;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public partial class TradeTicketMarketStatusPOFactory : ITradeTicketMarketStatusPOFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketMarketStatusPOFactory()
        {
        }
    }
}
