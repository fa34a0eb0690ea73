using System;
using FenvaRex.Domain.Enums;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Constants.OAB;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Localization.Keys;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Trade.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Extensions;


using Mapster;
using XM.UiLib.Localisation.Mappers;
using XM.UiLib.Supporting.Profiles;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    /// <summary>
    /// Runs after an order succeeds. It returns the user to the ticket with a success notice, and
    /// the placed order id triggers an auto refresh.
    /// </summary>
    public class TradeTicketOnSuccessfulTransactionAction : GuardedDataContextAction<ITradeTicketViewModelBase, ITradeOrderResponse>, ITradeTicketOnSuccessfulTransactionAction
    {
        private readonly IAnalyticsService _analyticsService;
        private readonly IOpenPositionsPool _openPositionsPool;

        public TradeTicketOnSuccessfulTransactionAction(IAnalyticsService analyticsService, IOpenPositionsPool openPositionsPool)
        {
            _analyticsService = analyticsService;
            _openPositionsPool = openPositionsPool;
        }

        protected override async Task ExecuteGuarded(ITradeOrderResponse parameter)
        {
            var processedParameter = await GetProcessedParameter(parameter);
            // If there is a closing order, the view is replaced with the order update view model.
            // Otherwise it returns to trade entry.
            var replaceParameters = processedParameter.ClosingOrder != null
                ? processedParameter.ReplaceToViewModel<TradeOrderUpdateViewModel, TransactionConfirmationPrepareParams<IPosition>>()
                : processedParameter.ReplaceToViewModel<TradeEntryViewModel, PrepareTradeTicketParams>();

            await DataContext.NavigateTo(
                initialViewModelData: DataContext.SourceViewModel.ViewModelDataCombine(
                    replaceParameters: replaceParameters,
                    listParameters: new PrepareTradeTicketParams
                    {
                        PlacedOrderId = parameter.TradeOrderId,
                        SuccessMessage = $"{XMSharedKeys.Order} {parameter.TradeOrderId} {OABConstants.HasBeenPlaced}",
                        AutoRefresh = true
                    }));
        }

        private async Task<TransactionConfirmationPrepareParams<IPosition>> GetProcessedParameter(ITradeOrderResponse message)
        {
            // Looked up by the order id. The direction and trade type below are compared against
            // this position.
            var orderDetails = _openPositionsPool.GetPosition(message.TradeOrderId);

            var processedParameter = message.Adapt<TransactionConfirmationPrepareParams<IPosition>>();

            // processed parameter
            processedParameter.NotAllowDraggingHorizontalLines = CurrentTicketMode == TransactionType.Edit || processedParameter.AssociatedOrderDetails == null;
            processedParameter.AssociatedOrderDetails = await message.GetAssociatedOrderDetails(orderDetails);
            processedParameter.TransactionType = await message.GetTransactionType(orderDetails);

            // changed parameter
            processedParameter.ChangedDirection = orderDetails.Direction != message.Direction ? orderDetails.Direction : processedParameter.ChangedDirection;
            processedParameter.ChangedTradeType = orderDetails.TradeType != message.TradeType ? orderDetails.TradeType : processedParameter.ChangedTradeType;

            // posttrade parameter
            var position = (IPosition)await message.GetAssociatedItemFromMessage(_openPositionsPool);
            processedParameter.PostTradeProperties = position.ToPostTradeProperties(content: message.Content);

            return processedParameter;
        }
    }
}
