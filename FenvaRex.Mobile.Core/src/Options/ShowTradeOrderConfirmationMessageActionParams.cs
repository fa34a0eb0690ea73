using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Options
{
    /// <summary>
    /// The confirmation message's parameters for a request placed from a ticket: the ticket's take
    /// profit and stop loss go with the request.
    /// </summary>
    public class ShowTradeOrderConfirmationMessageActionParams : Actions.ActionsParameters.ShowTradeOrderConfirmationMessageActionParams
    {
        public ShowTradeOrderConfirmationMessageActionParams(ITradeTicketViewModelBase tradeTicket, ITransactionRequest transactionRequest)
            : base(transactionRequest, (tradeTicket as ITransactionLimitOptionsProperties)?.TakeProfitOption,
                (tradeTicket as ITransactionLimitOptionsProperties)?.StopLossOption)
        {
        }
    }
}
