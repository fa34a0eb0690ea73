using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces
{
    /// <summary>
    /// Builds the command of RefreshContextCommandBuilder.
    /// </summary>
    public interface IRefreshContextCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IRefreshable>
    {
    }
}
