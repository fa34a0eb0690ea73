using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;

namespace FenvaRex.Mobile.Core.Commands.Markets.Interfaces
{
    /// <summary>
    /// Builds the command of MarketSelectedCommandBuilder.
    /// </summary>
    public interface IMarketSelectedCommandBuilder : IAsyncGuardedCommandBuilder<IMarketPO>
    {
    }
}
