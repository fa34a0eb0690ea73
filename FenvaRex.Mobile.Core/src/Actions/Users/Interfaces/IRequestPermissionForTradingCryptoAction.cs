using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Users.Interfaces
{
    /// <summary>
    /// Action for asking the user for the permission to trade crypto, as the trade ticket's navigation holds it.
    /// </summary>
    public interface IRequestPermissionForTradingCryptoAction : IGuardedAction
    {
    }
}
