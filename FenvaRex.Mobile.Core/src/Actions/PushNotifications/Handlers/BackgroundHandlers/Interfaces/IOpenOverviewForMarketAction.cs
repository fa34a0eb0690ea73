using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers.Interfaces
{
    /// <summary>
    /// What callers of OpenOverviewForMarketAction use of it.
    /// </summary>
    public interface IOpenOverviewForMarketAction : IGuardedAction<int>
    {
    }
}
