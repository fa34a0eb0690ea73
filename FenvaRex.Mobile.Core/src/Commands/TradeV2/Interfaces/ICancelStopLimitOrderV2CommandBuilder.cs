using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;

namespace FenvaRex.Mobile.Core.Commands.TradeV2.Interfaces
{
    /// <summary>
    /// Builds the command of CancelStopLimitOrderV2CommandBuilder.
    /// </summary>
    public interface ICancelStopLimitOrderV2CommandBuilder : IAsyncGuardedCommandBuilder<IOrderPO>
    {
    }
}
