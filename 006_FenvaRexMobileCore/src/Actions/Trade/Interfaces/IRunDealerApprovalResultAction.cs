using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of RunDealerApprovalResultAction use of it.
    /// </summary>
    public interface IRunDealerApprovalResultAction : IGuardedResultAction<int, OrdersChange>
    {
    }
}
