/*
 * Declares a trade-ticket context that is itself a core strategy and disposable, exposing the
 * current price, its timestamp, result values and a direction stream, plus calls the view makes
 * when direction, bet or view state change.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces
{
    public interface ITradeTicketCoreStrategyContext : ITradeTicketCoreStrategy, IDisposable
    {
        /// <summary>
        /// Picks the strategy for the given market; call it before any other member.
        /// </summary>
        void SetStrategy(IMarket market);

        /// <summary>
        /// Pushes each newly selected market direction to subscribers.
        /// </summary>
        IObservable<SelectedGridDirection> SelectedMarketDirectionChangedObservable { get; }

        PriceLevels TransactionCurrentPrice { get; }

        DateTime PriceUpdateTimeStamp { get; }

        IReadOnlyList<decimal> TransactionResultModels { get; }

        void OnTradeDirectionChanged(SelectedGridDirection direction);

        void OnBetChanged();

        /// <summary>
        /// Separate from Dispose, which the context also offers through IDisposable.
        /// </summary>
        void OnViewUnloaded();
    }
}
