using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class TradeTicketCashEquityRfqOrderPO
    {
        private decimal? _minimumQuantity;
        private string _incrementToDisplay;

        /// <summary>
        /// A request-for-quote order: its placement opens the quote screen, where the quote is asked for and accepted.
        /// </summary>
        public TradeTicketCashEquityRfqOrderPO(string title, bool selected, ICashEquityOrderSummaryV2PO orderSummaryV2PO,
            ITradeOrderConfirmationV2ParamsFactory tradeOrderConfirmationParamsFactory, IExtendedMvxNavigationService navigationService,
            IMarketWorkingHoursPOFactory marketWorkingHoursPOFactory)
            : base(title, selected, orderSummaryV2PO)
        {
            _tradeOrderConfirmationParamsFactory = tradeOrderConfirmationParamsFactory;
            _navigationService = navigationService;
            _marketWorkingHoursPOFactory = marketWorkingHoursPOFactory;
            TransactionType = TransactionTypeV2.Rfq;
        }

        /// <summary>
        /// The smallest size (one step of the instrument's precision).
        /// </summary>
        public decimal? MinimumQuantity
        {
            get => _minimumQuantity;
            private set => SetProperty(ref _minimumQuantity, value);
        }

        /// <summary>
        /// The size's step as shown, e.g. "0.01".
        /// </summary>
        public string IncrementToDisplay
        {
            get => _incrementToDisplay;
            private set => SetProperty(ref _incrementToDisplay, value);
        }

        public override bool ShouldShowTradeCost(MarketStatusSummary marketStatusSummary) =>
            Array.IndexOf(TradeableMarketStatuses, marketStatusSummary) >= 0;

        public override TransactionTypeWithDirectionV2 GetTransactionTypeWithDirection(Direction direction) =>
            direction == Direction.Buy ? TransactionTypeWithDirectionV2.Buy : TransactionTypeWithDirectionV2.Sell;

        /// <summary>
        /// A size of at least one step that the market takes, on a market open or closed.
        /// </summary>
        public override bool CanPlaceOrder(IMarket market) =>
            Quantity >= (MinimumQuantity ?? 0) && Quantity > 0 && market.SatisfiesMinimumQuantityForOrder(Quantity.Value) &&
            Array.IndexOf(TradeableMarketStatuses, market.MarketPrice?.MarketStatusSummary ?? MarketStatusSummary.Normal) >= 0;

        /// <summary>
        /// Opens the quote screen for the order; it answers whether the quote was accepted and filled.
        /// </summary>
        public override async Task<IPlaceOrderV2ExecutionResult> PlaceOrder(IMarket market, Direction direction)
        {
            var parameters = _tradeOrderConfirmationParamsFactory.CreateRfq(market, direction, Quantity ?? 0, TransactionType, OrderSummaryPO);
            var filled = await ((IMvxNavigationService)_navigationService).Navigate<RfqOrderV2ConfirmationViewModel, IRfqOrderV2ConfirmationViewModelParams, bool>(parameters);
            return new PlaceOrderV2ExecutionResult(null, filled ? OrderV2ExecutionResult.Success : OrderV2ExecutionResult.Failed);
        }

        /// <summary>
        /// A quote accepted and filled is no error (the fill was answered to the quote screen); an order not filled is.
        /// </summary>
        public override ITradeErrorPO HandleErrorResponse(IPlaceOrderV2ExecutionResult result) =>
            result?.OrderV2ExecutionResult == OrderV2ExecutionResult.Success ? null : base.HandleErrorResponse(result);
    }
}
