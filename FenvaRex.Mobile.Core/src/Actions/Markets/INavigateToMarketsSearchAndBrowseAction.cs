using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// What callers of NavigateToMarketsSearchAndBrowseAction use of it.
    /// </summary>
    public interface INavigateToMarketsSearchAndBrowseAction : IGuardedAction
    {
    }
}
