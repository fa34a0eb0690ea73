using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.ActionExecutionResults.Trade.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.Status.Transaction;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    /// <summary>
    /// The dealer approval check TradeAction runs on the server's reply: a reply without an approval
    /// id needs none; otherwise the order's next update tells whether the dealer accepted it, and a
    /// failure is answered through the screen (data context) the trade was placed from.
    /// </summary>
    public partial class RunDealerApprovalResultAction
    {
        public async Task<IDealerApprovalResult> Execute(IExecutionContext context, DealerApprovalResultActionParameters parameters)
        {
            if (parameters.Response.ApprovalResponseId == null)
            {
                return new DealerApprovalResult(DealerApprovalResultStatus.NotNeeded, null);
            }

            var change = await ExecuteGuarded(parameters.Response.OrderId);
            switch (change?.Status)
            {
                case OrderStatus.Accepted:
                case OrderStatus.Open:
                    return new DealerApprovalResult(DealerApprovalResultStatus.Accepted, null);
                case OrderStatus.Rejected:
                case OrderStatus.Cancelled:
                    return new DealerApprovalResult(DealerApprovalResultStatus.Rejected, null);
                default:
                    object dataContext = null;
                    context?.TryRetrieve(ExecutionContextKeys.DataContext, out dataContext);
                    return new DealerApprovalResult(DealerApprovalResultStatus.Failed, dataContext as ITransactionFailureProperties);
            }
        }

        private class DealerApprovalResult : IDealerApprovalResult
        {
            public DealerApprovalResult(DealerApprovalResultStatus status, ITransactionFailureProperties transactionFailureProperties)
            {
                DealerApprovalResultStatus = status;
                TransactionFailureProperties = transactionFailureProperties;
            }

            public DealerApprovalResultStatus DealerApprovalResultStatus { get; }

            public ITransactionFailureProperties TransactionFailureProperties { get; }
        }
    }
}
