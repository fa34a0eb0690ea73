using System.ComponentModel;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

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

    /// <summary>
    /// The ticket's order: its size (the bet) and its expiry.
    /// </summary>
    public interface ITransactionOrdersSummaryPO : INotifyPropertyChanged
    {
        decimal? Bet { get; set; }

        OrderApplicability OrderExpiration { get; set; }
    }

    /// <summary>
    /// The order of a ticket's order types: its size is every order type's quantity, its expiry the selected stop or
    /// limit order's.
    /// </summary>
    public class TransactionOrdersSummaryPO : POBase, ITransactionOrdersSummaryPO
    {
        private readonly ITradeTicketOrderTypesPO _orderTypes;
        private decimal? _bet;
        private OrderApplicability _orderExpiration = OrderApplicability.GoodTillCancelled;

        public TransactionOrdersSummaryPO(ITradeTicketOrderTypesPO orderTypes) => _orderTypes = orderTypes;

        /// <summary>
        /// The last size the order had.
        /// </summary>
        public decimal? LastBet { get; private set; }

        public decimal? Bet
        {
            get => _bet;
            set
            {
                if (value != null)
                {
                    LastBet = value;
                }

                foreach (var orderType in _orderTypes.CollectionItems)
                {
                    orderType.Quantity = value;
                }

                SetProperty(ref _bet, value);
            }
        }

        public OrderApplicability OrderExpiration
        {
            get => _orderExpiration;
            set
            {
                (_orderTypes.SelectedCollectionItem as ITradeTicketCashEquityStopLimitOrderPOBase)?.UpdateOrderExpirationTypeOption(value, null);
                SetProperty(ref _orderExpiration, value);
            }
        }
    }
}
