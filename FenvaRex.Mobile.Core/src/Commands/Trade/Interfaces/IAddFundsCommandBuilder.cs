using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Commands.Trade.Interfaces
{
    /// <summary>
    /// Builds the command of AddFundsCommandBuilder.
    /// </summary>
    public interface IAddFundsCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ITransactionViewModelBase>
    {
    }
}
