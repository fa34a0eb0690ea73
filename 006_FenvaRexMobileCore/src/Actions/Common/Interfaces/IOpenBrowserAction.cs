using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Common.Interfaces
{
    /// <summary>
    /// Opens a URL in the browser.
    /// </summary>
    public interface IOpenBrowserAction : IGuardedAction<string>
    {
    }
}
