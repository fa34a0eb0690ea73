using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces
{
    /// <summary>
    /// What callers of NavigateToOrdersAction use of it.
    /// </summary>
    public interface INavigateToOrdersAction : IGuardedAction
    {
    }
}
