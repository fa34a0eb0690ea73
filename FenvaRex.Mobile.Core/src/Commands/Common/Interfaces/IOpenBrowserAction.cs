using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Common.Interfaces
{
    /// <summary>
    /// Opens a URL in the browser.
    /// </summary>
    public interface IOpenBrowserAction : IGuardedAction<string>
    {
    }
}
