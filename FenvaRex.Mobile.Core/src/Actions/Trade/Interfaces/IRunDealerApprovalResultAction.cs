/*
 * Contract for the dealer approval check: a guarded result that maps an order id to an
 * OrdersChange, plus an overload that turns a trade reply into an approval result.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of RunDealerApprovalResultAction use of it.
    /// </summary>
    public interface IRunDealerApprovalResultAction : IGuardedResultAction<int, OrdersChange>
    {
        /// <summary>
        /// context may be null; when it is given, it supplies the screen that a failure is reported
        /// to.
        /// </summary>
        System.Threading.Tasks.Task<FenvaRex.Mobile.Core.ActionExecutionResults.Trade.Interfaces.IDealerApprovalResult> Execute(
            FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces.IExecutionContext context, DealerApprovalResultActionParameters parameters);
    }
}
