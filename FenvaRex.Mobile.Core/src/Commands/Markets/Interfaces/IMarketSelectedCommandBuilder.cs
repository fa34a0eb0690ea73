using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Commands.Markets.Interfaces
{
    /// <summary>
    /// Builds the command of MarketSelectedCommandBuilder.
    /// </summary>
    public interface IMarketSelectedCommandBuilder : IAsyncGuardedCommandBuilder<IMarketPO>
    {
    }
}
