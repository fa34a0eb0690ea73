/*
 * Gives one market's price either once or as a stream, both read from the market the repository
 * returns. The stream hooks onto that market's own change event and unhooks when disposed.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Values;
using SOLRIRO.Markets.Contracts.Services;

namespace SOLRIRO.Markets.Application.Services
{
    /// <summary>
    /// Reads the market from the markets repository and follows its price changes: the current
    /// price first, then the price after each streamed change, for as long as it is listened to.
    /// </summary>
    public class MarketPriceObserver : IMarketPriceObserver
    {
        private readonly IMarketsRepository _marketsRepository;

        public MarketPriceObserver(IMarketsRepository marketsRepository)
        {
            _marketsRepository = marketsRepository;
        }

        public IObservable<MarketPrice> GetMarketPriceObservable(int marketId)
        {
            return Observable.Create<MarketPrice>(async observer =>
            {
                // The market is fetched once per subscriber, so each subscription does its own
                // lookup and adds its own handler.
                var market = await _marketsRepository.GetMarketById(marketId);
                if (market.MarketPrice != null)
                {
                    observer.OnNext(market.MarketPrice);
                }

                // The handler ignores the change's payload and re-reads market.MarketPrice, so it
                // always emits the market's current price. A null price is skipped, not emitted.
                EventHandler<PriceChange> handler = (sender, change) =>
                {
                    if (market.MarketPrice != null)
                    {
                        observer.OnNext(market.MarketPrice);
                    }
                };
                ((ISubscription<IMarket, PriceChange>)market).ValueChanged += handler;
                // Returned as the subscription's disposer, so unsubscribing detaches the handler
                // from the market.
                return () => ((ISubscription<IMarket, PriceChange>)market).ValueChanged -= handler;
            });
        }

        public async Task<MarketPrice> GetMarketPrice(int marketId)
        {
            var market = await _marketsRepository.GetMarketById(marketId);
            // This may return null, because unlike the stream it does not filter out a missing
            // price.
            return market.MarketPrice;
        }
    }
}
