using System;
using FenvaRex.Domain.Enums;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Trade;
using FenvaRex.Mobile.Core.Messenger.Messages.Trade.Base;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    /// <summary>
    /// Runs after a trade succeeds. It opens the confirmation of the position the trade opened: a trade
    /// placed from the full ticket navigates to its trade confirmation, one placed from the mini
    /// ticket opens its mini confirmation.
    /// </summary>
    public class TradeTicketOnSuccessfulTransactionAction : GuardedDataContextAction<ITradeTicketViewModelBase, ITradeOrderResponse>, ITradeTicketOnSuccessfulTransactionAction
    {
        private readonly IAnalyticsService _analyticsService;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IMvxNavigationService _navigationService;

        public TradeTicketOnSuccessfulTransactionAction(IAnalyticsService analyticsService, IOpenPositionsPool openPositionsPool, IMvxNavigationService navigationService)
        {
            _analyticsService = analyticsService;
            _openPositionsPool = openPositionsPool;
            _navigationService = navigationService;
        }

        protected override async Task Execute(ITradeOrderResponse parameter, CancellationToken cancellationToken = default)
        {
            var processedParameter = await GetProcessedParameter((SuccessfulTransactionResponse)parameter);
            // A trade with no position (neither in the pool nor one the ticket found) has nothing to confirm.
            if (processedParameter == null)
                return;

            if (processedParameter.FromAdvancedTicked)
                await _navigationService.Navigate<TradeConfirmationViewModel, ITradeConfirmationPrepareParams<IPosition>>(processedParameter);
            else if (DataContext is MiniTradeTicketViewModel miniTicket)
                miniTicket.CreateConfirmationViewModel<TradeMiniConfirmationViewModel, IPosition>(processedParameter);
        }

        private async Task<TransactionConfirmationPrepareParams<IPosition>> GetProcessedParameter(SuccessfulTransactionResponse message)
        {
            // Looked up by the order id: the position the trade opened, added to or reduced; one it closed fully is the ticket's, as it stood.
            var orderDetails = await _openPositionsPool.GetPosition(message.TradeOrderResponse.OrderId) ?? (DataContext as TradeTicketViewModelBase)?.PositionToMoveTo.Value;
            if (orderDetails == null)
                return null;

            // The direction and quantity asked for are kept beside the position's.
            return new TransactionConfirmationPrepareParams<IPosition>(message.FromAdvancedTicked, orderDetails.Market, orderDetails, message.Direction, message.TradeOrderResponse, message.OriginalTradeQuantity);
        }
    }
}
