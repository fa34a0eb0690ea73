using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of CancelStopLimitAction use of it.
    /// </summary>
    public interface ICancelStopLimitAction : IGuardedResultAction<ICancelStopLimitActionPayload, IResultPayload>
    {
    }
}
