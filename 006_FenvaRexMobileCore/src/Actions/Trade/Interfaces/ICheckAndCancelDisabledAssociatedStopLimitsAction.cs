using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of CheckAndCancelDisabledAssociatedStopLimitsAction use of it.
    /// </summary>
    public interface ICheckAndCancelDisabledAssociatedStopLimitsAction : IGuardedAction<CancelAssociatedStopLimitsParameter>
    {
    }
}
