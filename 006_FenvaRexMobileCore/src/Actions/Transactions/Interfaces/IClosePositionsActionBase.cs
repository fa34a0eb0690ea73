using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of ClosePositionsActionBase use of it.
    /// </summary>
    public interface IClosePositionsActionBase : IGuardedResultAction<TClosePositionsParameter, TClosePositionResponse>
    {
    }
}
