/*
 * Chooses the trade-ticket core strategy for a market. Markets that IsCryptoMarket reports as
 * crypto get the crypto strategy, and every other market gets the cash-equity one. Both strategies
 * are injected once and returned as is, so all tickets of a kind share a single strategy instance.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Strategies.Interfaces;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.TradeTicketCryptoCore;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Strategies
{
    /// <summary>
    /// Registered as a single instance, not overridable in a test environment.
    /// </summary>
    [SingleInstanceIoCRegistrationAttribute(IsOverridableInTestEnv: false)]
    public class TradeTicketCoreStrategyFactory : ITradeTicketCoreStrategyFactory
    {
        /// <summary>
        /// Also serves as the fallback for any market that IsCryptoMarket does not flag.
        /// </summary>
        private readonly ITradeTicketCoreCashEquityStrategy _tradeTicketCoreCashEquityStrategy;
        private readonly ITradeTicketCoreCryptoStrategy _tradeTicketCoreCryptoStrategy;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketCoreStrategyFactory(
            ITradeTicketCoreCashEquityStrategy tradeTicketCoreCashEquityStrategy, 
            ITradeTicketCoreCryptoStrategy tradeTicketCoreCryptoStrategy)
        {
            _tradeTicketCoreCashEquityStrategy = tradeTicketCoreCashEquityStrategy;
            _tradeTicketCoreCryptoStrategy = tradeTicketCoreCryptoStrategy;
        }

        /// <summary>
        /// A crypto market's ticket takes the crypto strategy, any other the cash-equity one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITradeTicketCoreStrategy Create(IMarket market) =>
            market.IsCryptoMarket() ? _tradeTicketCoreCryptoStrategy : _tradeTicketCoreCashEquityStrategy;
    }
}
