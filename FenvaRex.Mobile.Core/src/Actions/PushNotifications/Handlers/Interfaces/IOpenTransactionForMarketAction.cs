using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.Interfaces
{
    /// <summary>
    /// What callers of OpenTransactionForMarketAction use of it.
    /// </summary>
    public interface IOpenTransactionForMarketAction : IGuardedAction<int>
    {
    }
}
