/*
 * Defines the stop order type on a cash-equity ticket. It inherits all price, quantity and expiry
 * validation from the stop-limit base and adds only the transaction type, the tradeable market
 * statuses and a bindable market status object.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    using System.Runtime.CompilerServices;

    using Domain.Enums;

    using Base;

    using Enums;

    using Interfaces;

    using Market.Interfaces;

    public partial class TradeTicketCashEquityStopOrderPO : TradeTicketCashEquityStopLimitOrderPOBase, ITradeTicketCashEquityStopOrderPO, IMarketStatusPresenter
    {
        private IMarketStatusPO _marketStatusPO;

        public override TransactionTypeV2 TransactionType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => TransactionTypeV2.Stop;
        }

        public override MarketStatusSummary[] TradeableMarketStatuses
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => new[]
            {
                MarketStatusSummary.Normal,
                MarketStatusSummary.Closed
            };
        }

        public IMarketStatusPO MarketStatusPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _marketStatusPO;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetBindableBackingFieldProperty(ref this._marketStatusPO, value);
        }
    }
}
