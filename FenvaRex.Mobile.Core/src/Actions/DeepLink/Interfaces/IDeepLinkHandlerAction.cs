using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.DeepLink.Interfaces
{
    /// <summary>
    /// What callers of DeepLinkHandlerAction use of it.
    /// </summary>
    public interface IDeepLinkHandlerAction : IGuardedAction<string>
    {
    }
}
