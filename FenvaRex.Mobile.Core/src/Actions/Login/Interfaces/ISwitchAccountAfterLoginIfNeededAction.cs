using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Switches to the account the user should land on after login; tells whether it switched.
    /// </summary>
    public interface ISwitchAccountAfterLoginIfNeededAction : IGuardedResultAction<bool>
    {
    }
}
