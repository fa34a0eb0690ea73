using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.Status.Transaction;

namespace FenvaRex.Mobile.Core.ActionExecutionResults.Trade.Interfaces
{
    /// <summary>
    /// What the dealer approval of a trade came to, and the failure to answer when it failed.
    /// </summary>
    public interface IDealerApprovalResult
    {
        DealerApprovalResultStatus DealerApprovalResultStatus { get; }

        ITransactionFailureProperties TransactionFailureProperties { get; }
    }
}
