using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Common.Interfaces
{
    /// <summary>
    /// Opens the phone dialer with a number.
    /// </summary>
    public interface IOpenDialerAction : IGuardedAction<string>
    {
    }
}
