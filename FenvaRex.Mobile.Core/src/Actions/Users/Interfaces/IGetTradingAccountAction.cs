using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Users.Interfaces
{
    /// <summary>
    /// What callers of GetTradingAccountAction use of it.
    /// </summary>
    public interface IGetTradingAccountAction : IGuardedResultAction<MarketSettingsType, int>
    {
    }
}
