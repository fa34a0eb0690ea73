using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of CheckAndCancelDisabledAssociatedStopLimitsAction use of it.
    /// </summary>
    public interface ICheckAndCancelDisabledAssociatedStopLimitsAction : IGuardedAction<CancelAssociatedStopLimitsParameter>
    {
        /// <summary>
        /// Checks the orders of the screen this action's command is attached to.
        /// </summary>
        System.Threading.Tasks.Task ExecuteAsync(System.Threading.CancellationToken cancellationToken = default);
    }
}
