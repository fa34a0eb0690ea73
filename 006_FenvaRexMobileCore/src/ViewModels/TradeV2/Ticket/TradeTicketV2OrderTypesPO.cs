using System.Collections.Generic;
using System.ComponentModel;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// An order type on the V2 ticket and the price it is placed at (none for a market order).
    /// </summary>
    public interface ITransactionTypeOrdersV2PO
    {
        TransactionTypeV2? TransactionTypeV2 { get; }

        decimal? Price { get; set; }
    }

    public class TransactionTypeOrdersV2PO : POBase, ITransactionTypeOrdersV2PO
    {
        private decimal? _price;

        public TransactionTypeOrdersV2PO(TransactionTypeV2? transactionTypeV2) => TransactionTypeV2 = transactionTypeV2;

        public TransactionTypeV2? TransactionTypeV2 { get; }

        public decimal? Price
        {
            get => _price;
            set => SetProperty(ref _price, value);
        }
    }

    /// <summary>
    /// The ticket's order: its size (the bet) and its expiry.
    /// </summary>
    public interface ITransactionOrdersSummaryPO : INotifyPropertyChanged
    {
        decimal? Bet { get; set; }

        OrderApplicability OrderExpiration { get; set; }
    }

    public class TransactionOrdersSummaryPO : POBase, ITransactionOrdersSummaryPO
    {
        private decimal? _bet;
        private OrderApplicability _orderExpiration = OrderApplicability.GoodTillCancelled;

        public decimal? Bet
        {
            get => _bet;
            set => SetProperty(ref _bet, value);
        }

        public OrderApplicability OrderExpiration
        {
            get => _orderExpiration;
            set => SetProperty(ref _orderExpiration, value);
        }
    }

    /// <summary>
    /// The V2 ticket's order types (market, limit, stop) and the order they are placed with; a change of the order
    /// is told as the ticket's own.
    /// </summary>
    public class TradeTicketV2OrderTypesPO : POBase
    {
        private ITransactionTypeOrdersV2PO _selectedItem;
        private decimal? _lastBet;

        public TradeTicketV2OrderTypesPO(decimal? bet)
        {
            Items = new List<ITransactionTypeOrdersV2PO>
            {
                new TransactionTypeOrdersV2PO(TransactionTypeV2.Market),
                new TransactionTypeOrdersV2PO(TransactionTypeV2.Limit),
                new TransactionTypeOrdersV2PO(TransactionTypeV2.Stop)
            };
            _selectedItem = Items[0];
            _lastBet = bet;
            TransactionOrders = new TransactionOrdersSummaryPO { Bet = bet };
            TransactionOrders.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(ITransactionOrdersSummaryPO.Bet) && TransactionOrders.Bet != null)
                {
                    _lastBet = TransactionOrders.Bet;
                }

                RaisePropertyChanged(e.PropertyName);
            };
        }

        public IList<ITransactionTypeOrdersV2PO> Items { get; }

        public ITransactionTypeOrdersV2PO SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        public ITransactionOrdersSummaryPO TransactionOrders { get; }

        public void TrackChartingTapEvent() =>
            AppAnalytics.AnalyticsManager.TryTrackEvent(AppAnalyticsEvent.ChartingTapEvent(SelectedItem?.TransactionTypeV2?.ToString()));

        /// <summary>
        /// Puts back the last size the order had.
        /// </summary>
        public void RefillBet() => TransactionOrders.Bet = _lastBet;
    }
}
