/*
 * Shows the trade-order confirmation for a trade ticket and its order request, and returns a bool.
 * It holds the navigation service used to open the message popup and a factory that makes the
 * popup's prepare params. CreateOrderAction awaits this action and throws
 * UserCancelTransactionException when the result is false, so an order that needs confirmation is
 * placed only after a true result.
 */
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    /// <summary>
    /// Action for showing a message to confirm a trade has been made
    /// </summary>
    public partial class ShowTradeOrderConfirmationMessageAction : Base.GuardedResultAction<IShowTradeOrderConfirmationMessageActionParams, bool>, IShowTradeOrderConfirmationMessageAction
    {
        private readonly IExtendedMvxNavigationService _navigationService;
        private readonly ITradeOrderConfirmationMessagePrepareParamsFactory _tradeOrderConfirmationMessagePrepareParamsFactory;

        /// <summary>
        /// DI ctor
        /// </summary>
        /// <param name="navigationService">navigation service to navigate to message popup</param>
        /// <param name="tradeOrderConfirmationMessagePrepareParamsFactory">Factory for creating prepare params</param>
        public ShowTradeOrderConfirmationMessageAction(IExtendedMvxNavigationService navigationService, ITradeOrderConfirmationMessagePrepareParamsFactory tradeOrderConfirmationMessagePrepareParamsFactory)
        {
            // Both dependencies are stored as given, with no null check, and the readonly fields
            // keep them fixed for the action's lifetime.
            _navigationService = navigationService;
            _tradeOrderConfirmationMessagePrepareParamsFactory = tradeOrderConfirmationMessagePrepareParamsFactory;
        }
    }
}
