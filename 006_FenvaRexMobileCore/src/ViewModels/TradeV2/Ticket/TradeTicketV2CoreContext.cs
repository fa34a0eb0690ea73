using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// A market's bid, mid and offer at one moment.
    /// </summary>
    public class PriceLevels
    {
        public PriceLevels(decimal bid, decimal offer)
        {
            Bid = bid;
            Offer = offer;
        }

        public decimal Bid { get; }

        public decimal Mid => (Bid + Offer) / 2;

        public decimal Offer { get; }
    }

    /// <summary>
    /// The V2 ticket's market as it trades: its current prices, the side chosen on the grid, the price levels its order
    /// would leave on the chart, and the order's error.
    /// </summary>
    public class TradeTicketV2CoreContext : IDisposable
    {
        private readonly IMarket _market;
        private readonly BehaviorSubject<SelectedGridDirection> _selectedMarketDirectionChanged;
        private readonly Func<decimal?> _bet;
        private SelectedGridDirection _direction;

        public TradeTicketV2CoreContext(IMarket market, SelectedGridDirection direction, Func<decimal?> bet)
        {
            _market = market;
            _direction = direction;
            _bet = bet;
            _selectedMarketDirectionChanged = new BehaviorSubject<SelectedGridDirection>(direction);
            Refresh();
        }

        public event EventHandler<TradeErrorPO> ErrorChanged;

        public IObservable<SelectedGridDirection> SelectedMarketDirectionChangedObservable => _selectedMarketDirectionChanged;

        public PriceLevels TransactionCurrentPrice { get; private set; }

        public DateTime PriceUpdateTimeStamp { get; private set; }

        /// <summary>
        /// The price the order would trade at, on the chart.
        /// </summary>
        public IReadOnlyList<decimal> TransactionResultModels { get; private set; } = Array.Empty<decimal>();

        public void OnTradeDirectionChanged(SelectedGridDirection direction)
        {
            _direction = direction;
            Refresh();
            _selectedMarketDirectionChanged.OnNext(direction);
        }

        /// <summary>
        /// A size the market refuses is the order's error; a valid size clears it.
        /// </summary>
        public void OnBetChanged()
        {
            Refresh();
            var bet = _bet();
            ErrorChanged?.Invoke(this, bet != null && !_market.SatisfiesMinimumQuantityForOrder(bet.Value)
                ? new TradeErrorPO(_market.Name, "The quantity is below the market's minimum.", TradeErrorType.OrderPlacementFailed)
                : null);
        }

        public void OnViewUnloaded() => _selectedMarketDirectionChanged.OnCompleted();

        public void Dispose() => _selectedMarketDirectionChanged.Dispose();

        private void Refresh()
        {
            var price = _market.MarketPrice;
            TransactionCurrentPrice = new PriceLevels(price?.SellPrice ?? 0, price?.BuyPrice ?? 0);
            PriceUpdateTimeStamp = DateTime.UtcNow;
            TransactionResultModels = new[] { _direction == SelectedGridDirection.Buy ? TransactionCurrentPrice.Offer : TransactionCurrentPrice.Bid };
        }
    }
}
