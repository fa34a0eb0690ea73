using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.NavigationResult;
using FenvaRex.Mobile.Core.ViewModels.Trade;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public partial class ShowTradeOrderConfirmationMessageAction
    {
        /// <summary>
        /// Shows the confirmation message built from the parameters and answers whether the user
        /// confirmed; a message closed without an answer is not a confirmation.
        /// </summary>
        protected override async Task<bool> Execute(IShowTradeOrderConfirmationMessageActionParams parameter, CancellationToken cancellationToken = default) =>
            await _navigationService.Navigate<ITradeOrderConfirmationMessagePrepareParams, RefBool>(typeof(TradeOrderConfirmationMessageViewModel),
                _tradeOrderConfirmationMessagePrepareParamsFactory.Create(parameter), cancellationToken: cancellationToken) ?? false;
    }
}
