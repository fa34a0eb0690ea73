using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Trade.Interfaces
{
    /// <summary>
    /// Builds the command of SwitchSegmentsCommandBuilder.
    /// </summary>
    public interface ISwitchSegmentsCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ITradeTicketViewModelBase, TransactionGeneralType>
    {
    }
}
