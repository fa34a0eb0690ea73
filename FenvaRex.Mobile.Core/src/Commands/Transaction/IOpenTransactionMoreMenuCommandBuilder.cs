using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Transaction
{
    /// <summary>
    /// Builds the command of OpenTransactionMoreMenuCommandBuilder.
    /// </summary>
    public interface IOpenTransactionMoreMenuCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ITradeTicketViewModelBase>
    {
    }
}
