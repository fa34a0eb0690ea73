using System;
using System.Reactive;
using System.Reactive.Linq;
using FenvaRex.Domain.EventArguments;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// What the trade screen calls on its command builders, quote actions, positions pool and knockout
    /// levels.
    /// </summary>
    public static class TradeScreenExtensions
    {
        /// <summary>
        /// The builder's command run on the screen given.
        /// </summary>
        public static IMvxAsyncCommand CreateCommand<TDataContext>(this IAsyncGuardedDataContextCommandBuilder<TDataContext> builder, TDataContext dataContext) =>
            builder.Get(dataContext);

        /// <summary>
        /// Cancels the quote on the server and tells the user; the run is not awaited.
        /// </summary>
        public static void Run(this ICancelQuoteWithSnackbarAction action, int quoteId) => _ = action.ExecuteGuarded();

        public static void Dispose(this ICancelQuoteWithSnackbarAction action) => (action as IDisposable)?.Dispose();

        /// <summary>
        /// The quote action stops following its quote.
        /// </summary>
        public static void Release(this IRunQuoteDataContextResultAction action) => (action as IDisposable)?.Dispose();

        extension(IOpenPositionsPool pool)
        {
            /// <summary>
            /// Each update of the pool's positions.
            /// </summary>
            public IObservable<EventPattern<EventArgs>> UpdatedPositionEvents =>
                Observable.FromEventPattern<EventArgs>(h => pool.ItemsUpdated += h, h => pool.ItemsUpdated -= h);

            public PoolUpdatesHandlers OnPositionsUpdated => new PoolUpdatesHandlers(pool);

            /// <summary>
            /// The position's values at each price of its market.
            /// </summary>
            public IObservable<AssociatedPositionChange> ListenChanges(AssociatedPositionPO position) =>
                Observable.FromEventPattern<MarketPriceEventArgs>(h => position.Position.Market.MarketPriceChanged += h, h => position.Position.Market.MarketPriceChanged -= h)
                    .Select(e => new AssociatedPositionChange(position.Position.OpenPrice?.Value ?? 0m, e.EventArgs.MarketPrice?.SellPrice, e.EventArgs.MarketPrice?.BuyPrice, position.Position.Quantity?.Value));
        }

        extension(IKnockoutLevelPO level)
        {
            public decimal? KnockoutLevel => level.FormattedValue?.Value;
        }
    }

    /// <summary>
    /// Adds and removes handlers of a pool's updates.
    /// </summary>
    public class PoolUpdatesHandlers
    {
        private readonly ITransactionsPool _pool;

        public PoolUpdatesHandlers(ITransactionsPool pool)
        {
            _pool = pool;
        }

        public void Add(EventHandler<EventArgs> handler) => _pool.ItemsUpdated += handler;

        public void Remove(EventHandler<EventArgs> handler) => _pool.ItemsUpdated -= handler;
    }

    /// <summary>
    /// A position's open price, its market's bid and offer, and its quantity.
    /// </summary>
    public record AssociatedPositionChange(decimal NewValue, decimal? Bid, decimal? Offer, decimal? Amount);
}
